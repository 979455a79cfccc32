/*
 * Keeps a file of fixed-length text records, each holding a barcode, cost and sale totals, a
 * quantity, a write timestamp and three serial numbers separated by '|', and tracks grand totals
 * of cost and sale over the records. Open opens or creates the file, derives RecordCount from its
 * length and sums the grand totals by reading every record. The public fields act as a one-record
 * buffer: the read and search methods load a record into them and set CurrRecordNb,
 * AddToExistingRecord rewrites that current record, and CreateNewRecord appends a new one. Open
 * must come before any read, write or Delete.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;


    public class UserFile
    {
      /// <summary>
      /// Column widths of a record; USERRECLEN is the 133 field characters
      /// (25+10+10+11+17+20+20+20) plus 7 '|' separators and the 2-byte CRLF, which makes 142.
      /// </summary>
      const int BARCODELEN      = 25;
      const int PRICELEN        = 10;
      const int QUANTLEN        = 11;
      const int DATETIMELEN     = 17;
      const int SERNUMLEN       = 20;
      const int USERRECLEN      = 142;
      
      string UserFilename;
      FileStream fsUser;

      /// <summary>
      /// Zero-based index of the record held in the public fields; its file offset is CurrRecordNb
      /// * USERRECLEN.
      /// </summary>
      public long CurrRecordNb;			
      public long RecordCount;			
		
      /// <summary>
      /// Grand totals of cost and sale, set by CalculateGrandTotals on Open and raised by each add.
      /// </summary>
      double CostPriceGT;
      double SalePriceGT;
	
      public string UserRecStr;
      public string Barcode;
      public double CostPriceTot;
      public double SalePriceTot;
      public double Quantity;
      public string DateTimeStr;
      public string SerialNumber1;
      public string SerialNumber2;
      public string SerialNumber3;

      //**************************************************************

      public UserFile(string Filename)
	  {
		this.UserFilename = Filename;
        this.fsUser=null;

		this.CurrRecordNb = 0;
		this.RecordCount = 0;
	
		this.CostPriceGT = 0;
		this.SalePriceGT = 0;
	
		this.UserRecStr="";
		this.Barcode="";
        this.CostPriceTot = 0;
		this.SalePriceTot = 0;
        this.Quantity = 0;
		this.DateTimeStr="";
		this.SerialNumber1 = "";
        this.SerialNumber2 = "";
        this.SerialNumber3 = "";
	  }

	//**************************************************************

	public bool Open() 
	{
	    this.CurrRecordNb=0;
        try
        {
            // OpenOrCreate gives an empty file when none exists, so a missing file is not an
            // error; any exception leaves RecordCount 0 and returns false.
            this.fsUser =System.IO.File.Open(this.UserFilename, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite); 

            // Integer division: a trailing piece shorter than one record is not counted, and a new
            // empty file gives 0.
            this.RecordCount = this.fsUser.Length / USERRECLEN;

            // Reads every record, so after Open the public fields hold the last record and
            // CurrRecordNb points at it, or stays 0 when the file is empty.
            CalculateGrandTotals();
            return(true);
        }
        catch
        {
	        this.RecordCount = 0;
	        return(false);
        }
	}

	//**************************************************************

	public void Close()
	{
		// Does nothing when no stream was opened.
		if (this.fsUser != null) 
			this.fsUser.Close();
	}

	//**************************************************************

	public void Delete()
	{
		// Needs a prior successful Open, since fsUser is used directly.
		this.fsUser.Close();

		File.Delete(this.UserFilename);
	}

	//**************************************************************
	
	private bool ReadRecord(long RecordNb)
	{
      // An empty file has no record 0, so every read fails here without a message box.
      if (this.RecordCount == 0)
         return(false);
		
	  try
      {
         Byte[] ReadBuffer = new Byte[USERRECLEN]; 
      
         fsUser.Seek(RecordNb * USERRECLEN,SeekOrigin.Begin);
         fsUser.Read(ReadBuffer,0,USERRECLEN); 

         // Decoded over exactly 142 bytes; WriteRecord refuses any record whose UTF-8 bytes are
         // not exactly that long, so one record never runs into the next.
         UserRecStr = Encoding.UTF8.GetString(ReadBuffer,0,USERRECLEN);
         
         String[] Tokens = UserRecStr.Split('|');

         // Not trimmed, so after a read Barcode keeps the leading spaces of its right-aligned
         // 25-character column, and the searches compare keys against this text.
         this.Barcode = Tokens[0];
         this.CostPriceTot = Convert.ToDouble(Tokens[1]);
         this.SalePriceTot = Convert.ToDouble(Tokens[2]);
         this.Quantity = Convert.ToDouble(Tokens[3]);
		 this.DateTimeStr = Tokens[4].Trim();
         this.SerialNumber1 = Tokens[5].Trim();
         this.SerialNumber2 = Tokens[6].Trim();
         // Tokens[7] ends with the record's CRLF, which Trim removes.
         this.SerialNumber3 = Tokens[7].Trim();
         CurrRecordNb = RecordNb;

         return(true);
      }
      catch
      { 
         MessageBox.Show("Error Reading User File","Error",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
	     return(false);
      }	
	}

	//**************************************************************

	public bool ReadFirstRecord()
	{
      CurrRecordNb = 0;

      if (!ReadRecord(CurrRecordNb))
		return(false);
		
      return(true);
	}

	//**************************************************************

	public bool ReadNextRecord()
	{
      // At the last record it returns false without moving, so CurrRecordNb stays there.
      if (CurrRecordNb+1 >= RecordCount)
		return(false);
		
      CurrRecordNb++;
      
      if (!ReadRecord(CurrRecordNb))
		return(false);
		
      return(true);
	}

	//**************************************************************

	public bool ReadPrevRecord()
	{
      if (CurrRecordNb-1 < 0)
		return(false);
		
      CurrRecordNb--;
      
      if (!ReadRecord(CurrRecordNb))
		return(false);
		
      return(true);
	}

	//**************************************************************

	public bool ReadLastRecord()
	{
      CurrRecordNb = RecordCount-1;
      
      if (!ReadRecord(CurrRecordNb))
		return(false);
		
      return(true);
	}

	//**************************************************************
	
	private string GetDateTimeStr(DateTime ThisDateTime)
	{
		// Day, month, two-digit year, then 24-hour time: 17 characters, matching DATETIMELEN.
		System.Globalization.CultureInfo ENAU = new System.Globalization.CultureInfo("en-AU");
   	    ENAU.DateTimeFormat.ShortDatePattern = "dd/MM/yy";
        ENAU.DateTimeFormat.DateSeparator="/";
        ENAU.DateTimeFormat.ShortTimePattern="HH:mm:ss";
        ENAU.DateTimeFormat.TimeSeparator=":";
        
		return(ThisDateTime.ToString("dd/MM/yy HH:mm:ss",ENAU));
	}

	private bool WriteRecord(long RecordNb)
	{
      string CostPriceTotStr;
      string SalePriceTotStr;
      string QuantityStr;
		
      try
      {
		 // Right-aligned to 10 characters with two decimals, e.g. 12.5 becomes "     12.50"; a
		 // value needing more, such as 12345678.90 (11 characters), is replaced by "9999999.99" so
		 // the column keeps its width.
		 CostPriceTotStr = String.Format("{0,10:f2}",CostPriceTot);
		 if (CostPriceTotStr.Length > PRICELEN)
	       CostPriceTotStr = "9999999.99";
		 SalePriceTotStr = String.Format("{0,10:f2}",SalePriceTot);
		 if (SalePriceTotStr.Length > PRICELEN)
	       SalePriceTotStr = "9999999.99";
		 // Same rule for quantity, with three decimals in 11 characters and "9999999.999" as the
		 // replacement.
		 QuantityStr = String.Format("{0,11:f3}",Quantity);
		 if (QuantityStr.Length > QUANTLEN)
	       QuantityStr = "9999999.999";
      }
	  catch
      { 
         MessageBox.Show("Error Writing User File - Invalid Data Format","Error",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
		 return(false);
 	  }	 
		
      try
      {
		 // Barcode and the number columns are right-aligned and the serial numbers left-aligned;
		 // the timestamp is the time of this write, so an update also restamps the record.
		 UserRecStr = String.Format("{0,25}|{1,10}|{2,10}|{3,11}|{4,17}|{5,-20}|{6,-20}|{7,-20}\r\n",
            Barcode,CostPriceTotStr,SalePriceTotStr,QuantityStr,GetDateTimeStr(DateTime.Now),SerialNumber1,SerialNumber2,SerialNumber3);
                                       
         Byte[] WriteBuffer = Encoding.UTF8.GetBytes(UserRecStr);

         // A field wider than its column, or a character of more than one byte, would make the
         // record longer than USERRECLEN: such a record is refused, not cut short.
         if (WriteBuffer.Length != USERRECLEN)
         {
            MessageBox.Show("Error Writing User File - Invalid Data Format","Error",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
            return(false);
         }

         // Writing at index RecordCount extends the file by one record; a lower index overwrites
         // in place.
         fsUser.Seek(RecordNb * USERRECLEN,SeekOrigin.Begin);
        
         fsUser.Write(WriteBuffer,0,USERRECLEN);

         // Recomputed from the file length, so an append raises the count by one and an overwrite
         // leaves it unchanged.
         RecordCount = this.fsUser.Length / USERRECLEN;
		 
         return(true);
      }
      catch
      { 
         MessageBox.Show("Error Writing User File","Error",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
	     return(false);
      }	
	}

	private bool UpdateRecord()
	{
	  return(WriteRecord(CurrRecordNb));
	}

	/// <summary>
	/// Adds to the totals of the record currently in the fields, then rewrites it at CurrRecordNb,
	/// so that record must have been loaded first, e.g. by a search. Example: CostPrc 2.50, SalePrc
	/// 4.00, Qty 3 raise cost by 7.50, sale by 12.00 and Quantity by 3.
	/// </summary>
	public bool AddToExistingRecord(double CostPrc, double SalePrc,double Qty)
	{
		CostPriceGT += CostPrc * Qty;
		SalePriceGT += SalePrc * Qty;

		CostPriceTot += CostPrc * Qty;
		SalePriceTot += SalePrc * Qty;
        Quantity += Qty;
	
        return(UpdateRecord());
    }

	private bool AppendRecord()
	{
		return(WriteRecord(RecordCount));
	}

	/// <summary>
	/// Totals are unit price times Qty; the record is appended at index RecordCount, and
	/// CurrRecordNb is not moved to it.
	/// </summary>
	public bool CreateNewRecord(string Barc,double CostPrc, double SalePrc, double Qty, string SerialNb1, string SerialNb2, string SerialNb3)
	{
		Barcode = Barc;

		CostPriceTot = CostPrc * Qty;
		SalePriceTot = SalePrc * Qty;
        Quantity = Qty;
		
		SerialNumber1 = SerialNb1;
		SerialNumber2 = SerialNb2;
		SerialNumber3 = SerialNb3;
		
		// The grand totals count only records that were written.
		if (!AppendRecord())
			return(false);

        CostPriceGT += CostPrc * Qty;
		SalePriceGT += SalePrc * Qty;
        return(true);

	}	

	//***** Functions for Searching ****** 
     
	public bool SeqSearchForFirstBarcode(string SearchKey)
	{
		// Scans forward from record 0; on a match the record stays in the fields with CurrRecordNb
		// on it, otherwise the scan ends on the last record.
		int cm;
		bool valfnd=false;
		
		if (ReadFirstRecord())
		{
			do
			{
				// String.Compare uses the current culture, and only a result of 0 counts as a
				// match.
				cm=String.Compare(SearchKey,this.Barcode);
      			if (cm == 0)
      			{
					valfnd=true;
					break;
      			}
			}
		 	while (ReadNextRecord());
		}
		if (valfnd)
			return(true);
		else
			return(false);
	}

	/// <summary>
	/// Starts at the record after the current one, so repeated calls step through successive
	/// matches.
	/// </summary>
	public bool SeqSearchForNextBarcode(string SearchKey)
	{
		int cm;
		bool valfnd=false;
		
		if (ReadNextRecord())
		{	
			do
			{
				cm=String.Compare(SearchKey,Barcode);
      			if (cm == 0)
      			{
					valfnd=true;
					break;
      			}
			}
			while (ReadNextRecord());
		}
		if (valfnd)
			return(true);
		else
			return(false);
	}

	/// <summary>
	/// Reports whether a later record matches, then rereads the starting record so CurrRecordNb and
	/// the fields are as before.
	/// </summary>
	public bool CheckForNextBarcode(string SearchKey)
	{
	    long OldCurrRecordNb = this.CurrRecordNb;
	
	    bool Result = SeqSearchForNextBarcode(SearchKey);
	
		ReadRecord(OldCurrRecordNb);
		
		return(Result);
	}

	/// <summary>
	/// Scans backward from the record before the current one down to record 0.
	/// </summary>
	public bool SeqSearchForPrevBarcode(string SearchKey)
	{
		int cm;
		bool valfnd=false;
		
		if (ReadPrevRecord())
		{
			do
			{
				cm=String.Compare(SearchKey,Barcode);
      			if (cm == 0)
      			{
					valfnd=true;
					break;
      			}
			}
			while (ReadPrevRecord());
		}
		if (valfnd)
			return(true);
		else
			return(false);
	}

	public bool CheckForPrevBarcode(string SearchKey)
	{
	    long OldCurrRecordNb = this.CurrRecordNb;
	
	    bool Result = SeqSearchForPrevBarcode(SearchKey);
	
		ReadRecord(OldCurrRecordNb);
		
		return(Result);
	}
	
	//********************************************************

	private void CalculateGrandTotals()
	{
		// Reset first so the sum covers only the records read below.
		this.CostPriceGT=0;
		this.SalePriceGT=0;
		
		if (ReadFirstRecord())
		{
			do
			{
		
				this.CostPriceGT += this.CostPriceTot;
				this.SalePriceGT += this.SalePriceTot;
			}
			while (ReadNextRecord());
		}
    }

	//********************************************************
		
	public string GetCostPriceTotString()
	{
		// c2 formats with the current culture's currency symbol and two decimals.
		return(this.CostPriceTot.ToString("c2"));   
	}

	//********************************************************

	public string GetSalePriceTotString()
	{
		return(this.SalePriceTot.ToString("c2"));   
	}

	//********************************************************

	public string GetCostPriceGTString()
	{
		return(this.CostPriceGT.ToString("c2"));   
	}

	//********************************************************

	public string GetSalePriceGTString()
	{
		return(this.SalePriceGT.ToString("c2"));   
	}

	//********************************************************

	public string GetQtyString(bool AllowFracs)
	{
		// Fractional quantities show three decimals; otherwise f0 rounds, e.g. 2.6 shows as "3".
		if (AllowFracs)
   		   return(String.Format("{0:f3}",this.Quantity));
		else   
		   return(String.Format("{0:f0}",this.Quantity));
	}
		
	//********************************************************

	
}
