using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// One product of the PLU file. Barcode is right-aligned in 25 characters, as the user file
/// stores it.
/// </summary>
public class PLURec
{
    public string Barcode = "";
    public string Desc = "";
    public double CostPrice;
    public double SellPrice;
    public double SalePrice;
    public int SaleType;
    public string SaleStartDate = "";
    public string SaleEndDate = "";
    public double SOH;
    public bool AllowFractions;
    public int SerialNumberCount;
    public bool RandomWeight;
    /// <summary>
    /// Set when a random-weight EAN-13 found this item: the code with its weight digits zeroed,
    /// which is what the user file stores for it.
    /// </summary>
    public bool IsRandomWeightEANCode;
    public string RandomWeightEANCode = "";
}

/// <summary>
/// Read-only product lookup file. The first line holds six Y/N flags
/// ShowCostPrice|ShowSOH|ShowTot|NoQuantityPrompt|AcceptLeadingZeroes|PadUPC; then come
/// fixed-length records sorted by their barcode field, each
/// barcode(25, right-aligned)|description|cost|sell|sale price|sale type (0/1/2)|sale start|
/// sale end|stock on hand|allow fractions (Y/N)|serial-number count (0-3)|random weight (Y/N),
/// binary-searched on disk like UserFile's fixed records.
/// </summary>
public class PLUFile
{
    const int BARCODELEN = 25;
    const int FIELDCOUNT = 12;
    const int RANDOMWEIGHTITEMLEN = 7;

    string PLUFilename;
    FileStream fsPLU;
    long HeaderLength;
    long RecordLength;
    long RecordCount;

    public bool ShowCostPrice;
    public bool ShowSOH;
    public bool ShowTot;
    public bool NoQuantityPrompt;
    public bool AcceptLeadingZeroes;
    public bool PadUPC;

    public PLURec CurrPLURec = new PLURec();

    public PLUFile(string Filename)
    {
        PLUFilename = Filename;
    }

    static bool ParseFlag(string Flag)
    {
        if (Flag == "Y")
            return true;
        if (Flag == "N")
            return false;
        throw new FormatException("Flag must be Y or N");
    }

    /// <summary>
    /// Reads the flags and measures the records. Every record has the first record's length.
    /// </summary>
    public bool Open()
    {
        if (!File.Exists(PLUFilename))
        {
            MessageBox.Show("PLU file not found\n\n" + PLUFilename, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            return false;
        }
        try
        {
            fsPLU = File.Open(PLUFilename, FileMode.Open, FileAccess.Read, FileShare.Read);
            HeaderLength = LineLength(0);
            string[] Flags = ReadText(0, HeaderLength).Trim().Split('|');
            if (Flags.Length != 6)
                throw new FormatException("Six flags expected");
            ShowCostPrice = ParseFlag(Flags[0]);
            ShowSOH = ParseFlag(Flags[1]);
            ShowTot = ParseFlag(Flags[2]);
            NoQuantityPrompt = ParseFlag(Flags[3]);
            AcceptLeadingZeroes = ParseFlag(Flags[4]);
            PadUPC = ParseFlag(Flags[5]);

            RecordLength = LineLength(HeaderLength);
            RecordCount = RecordLength == 0 ? 0 : (fsPLU.Length - HeaderLength) / RecordLength;
            return true;
        }
        catch
        {
            Close();
            MessageBox.Show("Invalid PLU file\n\n" + PLUFilename, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            return false;
        }
    }

    public void Close()
    {
        if (fsPLU != null)
            fsPLU.Close();
        fsPLU = null;
    }

    /// <summary>
    /// Byte length of the line starting at Offset, its line end included.
    /// </summary>
    long LineLength(long Offset)
    {
        fsPLU.Seek(Offset, SeekOrigin.Begin);
        long Length = 0;
        int b;
        while ((b = fsPLU.ReadByte()) != -1)
        {
            Length++;
            if (b == '\n')
                break;
        }
        return Length;
    }

    string ReadText(long Offset, long Length)
    {
        byte[] ReadBuffer = new byte[Length];
        fsPLU.Seek(Offset, SeekOrigin.Begin);
        int Got = fsPLU.Read(ReadBuffer, 0, (int)Length);
        return Encoding.UTF8.GetString(ReadBuffer, 0, Got);
    }

    PLURec ReadRecord(long RecordNb)
    {
        string[] Tokens = ReadText(HeaderLength + RecordNb * RecordLength, RecordLength).Split('|');
        if (Tokens.Length != FIELDCOUNT)
            throw new FormatException("Bad PLU record " + RecordNb);

        PLURec Rec = new PLURec();
        Rec.Barcode = Tokens[0];
        Rec.Desc = Tokens[1].Trim();
        Rec.CostPrice = Convert.ToDouble(Tokens[2]);
        Rec.SellPrice = Convert.ToDouble(Tokens[3]);
        Rec.SalePrice = Convert.ToDouble(Tokens[4]);
        Rec.SaleType = Convert.ToInt32(Tokens[5]);
        Rec.SaleStartDate = Tokens[6].Trim();
        Rec.SaleEndDate = Tokens[7].Trim();
        Rec.SOH = Convert.ToDouble(Tokens[8]);
        Rec.AllowFractions = ParseFlag(Tokens[9].Trim());
        Rec.SerialNumberCount = Convert.ToInt32(Tokens[10]);
        Rec.RandomWeight = ParseFlag(Tokens[11].Trim());
        return Rec;
    }

    /// <summary>
    /// Binary search on the 25-character barcode field, which the file is sorted by.
    /// </summary>
    bool BinSearch(string Key)
    {
        long Low = 0, High = RecordCount - 1;
        while (Low <= High)
        {
            long Mid = (Low + High) / 2;
            PLURec Rec = ReadRecord(Mid);
            int cm = String.CompareOrdinal(Key, Rec.Barcode);
            if (cm == 0)
            {
                CurrPLURec = Rec;
                return true;
            }
            if (cm < 0)
                High = Mid - 1;
            else
                Low = Mid + 1;
        }
        return false;
    }

    /// <summary>
    /// Accepts a code as typed or scanned, or as the user file stores it, and normalises it as
    /// FormEnquiry.ManipulateBarcode does; a UPC-A code it has padded already (13 digits) is
    /// not padded again. A random-weight EAN-13 (starting with 2) that is not on
    /// file itself finds its item by its first seven digits.
    /// </summary>
    public bool BinSearchForBarcode(string Barcode, string Symbology)
    {
        string Code = Barcode.Trim();
        if (Symbology == "UPC A\0" && AcceptLeadingZeroes && PadUPC && Code.Length == 12)
            Code = '0' + Code;
        if (!AcceptLeadingZeroes && IsNumeric(Code))
            Code = Code.TrimStart('0');

        try
        {
            if (BinSearch(String.Format("{0," + BARCODELEN + "}", Code)))
                return true;

            if (Code.Length == 13 && Code[0] == '2' && IsNumeric(Code)
                && BinSearch(String.Format("{0," + BARCODELEN + "}", Code.Substring(0, RANDOMWEIGHTITEMLEN)))
                && CurrPLURec.RandomWeight)
            {
                CurrPLURec.IsRandomWeightEANCode = true;
                CurrPLURec.RandomWeightEANCode = Code.Substring(0, RANDOMWEIGHTITEMLEN).PadRight(13, '0');
                return true;
            }
            return false;
        }
        catch
        {
            MessageBox.Show("Error Reading PLU File", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            return false;
        }
    }

    public bool IsNumeric(string Text)
    {
        if (Text.Length == 0)
            return false;
        foreach (char c in Text)
        {
            if (c < '0' || c > '9')
                return false;
        }
        return true;
    }

    /// <summary>
    /// Digits 8 to 12 of a random-weight EAN-13 are the weight in grams; the quantity is in kg
    /// with three decimals, e.g. "2100001012345" gives "1.234".
    /// </summary>
    public string GetRandomWeightEANCodeQtyStr(string Barcode)
    {
        return String.Format("{0:f3}", Convert.ToInt32(Barcode.Trim().Substring(RANDOMWEIGHTITEMLEN, 5)) / 1000.0);
    }

    public string GetBarcodeString()
    {
        return CurrPLURec.Barcode.Trim();
    }

    public string GetDescString()
    {
        return CurrPLURec.Desc;
    }

    public string GetCostPriceString()
    {
        return CurrPLURec.CostPrice.ToString("c2");
    }

    public string GetSellPriceString()
    {
        return CurrPLURec.SellPrice.ToString("c2");
    }

    public string GetSalePriceString()
    {
        return CurrPLURec.SalePrice.ToString("c2");
    }

    public string GetSOHString()
    {
        if (CurrPLURec.AllowFractions)
            return String.Format("{0:f3}", CurrPLURec.SOH);
        return String.Format("{0:f0}", CurrPLURec.SOH);
    }
}
