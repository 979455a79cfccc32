/*
 * Lets the user scan or type a barcode for an item that has already been scanned, then shows that
 * item's description, prices, stock on hand, scanned quantity and extended totals, and lets them
 * change the quantity. Scans from the scanner's GoodRead event and Return in the barcode box both
 * go through LookupBarcode. LookupBarcode normalises the barcode with ManipulateBarcode, finds it
 * in the user file, then in the PLU file. Record navigation reads user-file records and shows them
 * through GetPLUDataAndDisplay. DoFormState switches controls between asking for a barcode and
 * asking for a quantity, and UpdateUserRecord writes the quantity change. Both file objects come
 * from the caller, and their current records are what every display step reads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolreNo
{
	/// <summary>
	/// Summary description for FormEnquiry.
	/// </summary>
	public class FormEnquiry : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textBoxBarcode;
        private System.Windows.Forms.Label labelDesc;
        private System.Windows.Forms.Label labelBarcode;
		private System.Windows.Forms.Label labelCost;
		private System.Windows.Forms.Label labelCostLabel;
		private System.Windows.Forms.Label labelSellLabel;
		private System.Windows.Forms.Label labelSell;
		private System.Windows.Forms.Label labelSOH;
		private System.Windows.Forms.Label labelSOHLabel;
		private System.Windows.Forms.Label labelQty;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label labelNewQtyLabel;
		private System.Windows.Forms.TextBox textBoxQty;
		private System.Windows.Forms.Label labelExtSellPriceLabel;
		private System.Windows.Forms.Label labelSellExt;
		private System.Windows.Forms.Label labelCostExt;
		private System.Windows.Forms.Label labelExtCostPriceLabel;
        private System.Windows.Forms.Button BtnChangeQty;
        private System.Windows.Forms.PictureBox pictureBoxFirst;
        private System.Windows.Forms.PictureBox pictureBoxPrev;
        private System.Windows.Forms.PictureBox pictureBoxNext;
        private System.Windows.Forms.PictureBox pictureBoxLast;
        private System.Windows.Forms.Label labelRecCount;
        private KBDStatusLabelLib.KBDStatusLabel kbdStatusLabel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrev;

        /// <summary>
        /// Modes passed to DoFormState; ClearAll starts at 1, so the others are 2, 3 and 4.
        /// </summary>
        private enum FormStates
        {
            ClearAll = 1,
            ItemFoundAskBarcode,
            ItemNotFoundAskBarcode,
            AskQuantity
        };

		/// <summary>
		/// Supplied by the constructor; BinSearchForBarcode positions CurrPLURec, which
		/// DisplayItemDetails and UpdateUserRecord then read.
		/// </summary>
		private PLUFile EnqPLUFile;
		/// <summary>
		/// Supplied by the constructor; its current record supplies the barcode, quantity, totals
		/// and position shown on the form.
		/// </summary>
		private UserFile EnqUserFile;
        /// <summary>
        /// Consulted only in UpdateUserRecord to decide whether the serial-number quantity rule
        /// applies.
        /// </summary>
        private Defines.Func EnqFunc;
        private BLLaserScanner BarcodeScanner;
        /// <summary>
        /// Set by UpdateUserRecord from the quantity box and used there to work out the change
        /// passed to AddToExistingRecord.
        /// </summary>
        private double QtyEntered;
        /// <summary>
        /// Created in FormEnquiry_Load with the ASCII group separator character, which GS1-128 data
        /// uses between variable-length fields.
        /// </summary>
        private GS1_128 GS1_128Lib;
        /// <summary>
        /// Read in FormEnquiry_Load; when false, ManipulateBarcode passes long or EAN 128 barcodes
        /// through without parsing them.
        /// </summary>
        private bool EnableGS1128;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEnquiry));
            this.textBoxBarcode = new System.Windows.Forms.TextBox();
            this.labelDesc = new System.Windows.Forms.Label();
            this.labelBarcode = new System.Windows.Forms.Label();
            this.labelCost = new System.Windows.Forms.Label();
            this.labelCostLabel = new System.Windows.Forms.Label();
            this.labelSellLabel = new System.Windows.Forms.Label();
            this.labelSell = new System.Windows.Forms.Label();
            this.labelSOH = new System.Windows.Forms.Label();
            this.labelSOHLabel = new System.Windows.Forms.Label();
            this.labelQty = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelNewQtyLabel = new System.Windows.Forms.Label();
            this.textBoxQty = new System.Windows.Forms.TextBox();
            this.labelExtSellPriceLabel = new System.Windows.Forms.Label();
            this.labelSellExt = new System.Windows.Forms.Label();
            this.labelCostExt = new System.Windows.Forms.Label();
            this.labelExtCostPriceLabel = new System.Windows.Forms.Label();
            this.BtnChangeQty = new System.Windows.Forms.Button();
            this.pictureBoxFirst = new System.Windows.Forms.PictureBox();
            this.pictureBoxPrev = new System.Windows.Forms.PictureBox();
            this.pictureBoxNext = new System.Windows.Forms.PictureBox();
            this.pictureBoxLast = new System.Windows.Forms.PictureBox();
            this.labelRecCount = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.kbdStatusLabel1 = new KBDStatusLabelLib.KBDStatusLabel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrev = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxBarcode
            // 
            this.textBoxBarcode.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.textBoxBarcode.Location = new System.Drawing.Point(3, 27);
            this.textBoxBarcode.MaxLength = 25;
            this.textBoxBarcode.Name = "textBoxBarcode";
            this.textBoxBarcode.Size = new System.Drawing.Size(232, 29);
            this.textBoxBarcode.TabIndex = 2;
            this.textBoxBarcode.Text = "textBoxBarcode";
            this.textBoxBarcode.GotFocus += new System.EventHandler(this.textBoxBarcode_GotFocus);
            this.textBoxBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxBarcode_KeyDown);
            this.textBoxBarcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxBarcode_KeyPress);
            this.textBoxBarcode.LostFocus += new System.EventHandler(this.textBoxBarcode_LostFocus);
            // 
            // labelDesc
            // 
            this.labelDesc.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelDesc.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelDesc.Location = new System.Drawing.Point(3, 121);
            this.labelDesc.Name = "labelDesc";
            this.labelDesc.Size = new System.Drawing.Size(232, 41);
            this.labelDesc.Text = "labelDesc";
            // 
            // labelBarcode
            // 
            this.labelBarcode.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelBarcode.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelBarcode.Location = new System.Drawing.Point(3, 97);
            this.labelBarcode.Name = "labelBarcode";
            this.labelBarcode.Size = new System.Drawing.Size(232, 20);
            this.labelBarcode.Text = "labelBarcode";
            // 
            // labelCost
            // 
            this.labelCost.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelCost.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelCost.Location = new System.Drawing.Point(126, 166);
            this.labelCost.Name = "labelCost";
            this.labelCost.Size = new System.Drawing.Size(109, 20);
            this.labelCost.Text = "labelCost";
            this.labelCost.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelCostLabel
            // 
            this.labelCostLabel.Location = new System.Drawing.Point(57, 166);
            this.labelCostLabel.Name = "labelCostLabel";
            this.labelCostLabel.Size = new System.Drawing.Size(66, 20);
            this.labelCostLabel.Text = "Cost Price";
            this.labelCostLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSellLabel
            // 
            this.labelSellLabel.Location = new System.Drawing.Point(57, 190);
            this.labelSellLabel.Name = "labelSellLabel";
            this.labelSellLabel.Size = new System.Drawing.Size(63, 20);
            this.labelSellLabel.Text = "Sell Price";
            this.labelSellLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSell
            // 
            this.labelSell.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelSell.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelSell.Location = new System.Drawing.Point(126, 190);
            this.labelSell.Name = "labelSell";
            this.labelSell.Size = new System.Drawing.Size(109, 20);
            this.labelSell.Text = "labelSell";
            this.labelSell.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSOH
            // 
            this.labelSOH.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelSOH.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelSOH.Location = new System.Drawing.Point(126, 216);
            this.labelSOH.Name = "labelSOH";
            this.labelSOH.Size = new System.Drawing.Size(109, 20);
            this.labelSOH.Text = "labelSOH";
            this.labelSOH.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSOHLabel
            // 
            this.labelSOHLabel.Location = new System.Drawing.Point(79, 216);
            this.labelSOHLabel.Name = "labelSOHLabel";
            this.labelSOHLabel.Size = new System.Drawing.Size(44, 20);
            this.labelSOHLabel.Text = "SOH";
            this.labelSOHLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelQty
            // 
            this.labelQty.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelQty.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelQty.Location = new System.Drawing.Point(126, 240);
            this.labelQty.Name = "labelQty";
            this.labelQty.Size = new System.Drawing.Size(109, 20);
            this.labelQty.Text = "labelQty";
            this.labelQty.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(70, 240);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 20);
            this.label5.Text = "Qty";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelNewQtyLabel
            // 
            this.labelNewQtyLabel.Location = new System.Drawing.Point(57, 64);
            this.labelNewQtyLabel.Name = "labelNewQtyLabel";
            this.labelNewQtyLabel.Size = new System.Drawing.Size(66, 20);
            this.labelNewQtyLabel.Text = "New Qty";
            this.labelNewQtyLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxQty
            // 
            this.textBoxQty.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.textBoxQty.Location = new System.Drawing.Point(126, 59);
            this.textBoxQty.MaxLength = 15;
            this.textBoxQty.Name = "textBoxQty";
            this.textBoxQty.Size = new System.Drawing.Size(109, 29);
            this.textBoxQty.TabIndex = 12;
            this.textBoxQty.Text = "textBoxQty";
            this.textBoxQty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxQty_KeyDown);
            this.textBoxQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxQty_KeyPress);
            // 
            // labelExtSellPriceLabel
            // 
            this.labelExtSellPriceLabel.Location = new System.Drawing.Point(57, 290);
            this.labelExtSellPriceLabel.Name = "labelExtSellPriceLabel";
            this.labelExtSellPriceLabel.Size = new System.Drawing.Size(66, 20);
            this.labelExtSellPriceLabel.Text = "Ext. Sell";
            this.labelExtSellPriceLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSellExt
            // 
            this.labelSellExt.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelSellExt.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelSellExt.Location = new System.Drawing.Point(126, 290);
            this.labelSellExt.Name = "labelSellExt";
            this.labelSellExt.Size = new System.Drawing.Size(109, 20);
            this.labelSellExt.Text = "labelSellExt";
            this.labelSellExt.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelCostExt
            // 
            this.labelCostExt.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelCostExt.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelCostExt.Location = new System.Drawing.Point(126, 266);
            this.labelCostExt.Name = "labelCostExt";
            this.labelCostExt.Size = new System.Drawing.Size(109, 20);
            this.labelCostExt.Text = "labelCostExt";
            this.labelCostExt.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelExtCostPriceLabel
            // 
            this.labelExtCostPriceLabel.Location = new System.Drawing.Point(57, 266);
            this.labelExtCostPriceLabel.Name = "labelExtCostPriceLabel";
            this.labelExtCostPriceLabel.Size = new System.Drawing.Size(66, 20);
            this.labelExtCostPriceLabel.Text = "Ext. Cost";
            this.labelExtCostPriceLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // BtnChangeQty
            // 
            this.BtnChangeQty.Location = new System.Drawing.Point(126, 59);
            this.BtnChangeQty.Name = "BtnChangeQty";
            this.BtnChangeQty.Size = new System.Drawing.Size(109, 29);
            this.BtnChangeQty.TabIndex = 23;
            this.BtnChangeQty.Text = "F2  Change Qty";
            this.BtnChangeQty.Click += new System.EventHandler(this.BtnChangeQty_Click);
            // 
            // pictureBoxFirst
            // 
            this.pictureBoxFirst.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFirst.Image")));
            this.pictureBoxFirst.Location = new System.Drawing.Point(13, 165);
            this.pictureBoxFirst.Name = "pictureBoxFirst";
            this.pictureBoxFirst.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxFirst.Click += new System.EventHandler(this.pictureBoxFirst_Click);
            // 
            // pictureBoxPrev
            // 
            this.pictureBoxPrev.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPrev.Image")));
            this.pictureBoxPrev.Location = new System.Drawing.Point(13, 203);
            this.pictureBoxPrev.Name = "pictureBoxPrev";
            this.pictureBoxPrev.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxPrev.Click += new System.EventHandler(this.pictureBoxPrev_Click);
            // 
            // pictureBoxNext
            // 
            this.pictureBoxNext.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxNext.Image")));
            this.pictureBoxNext.Location = new System.Drawing.Point(13, 241);
            this.pictureBoxNext.Name = "pictureBoxNext";
            this.pictureBoxNext.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxNext.Click += new System.EventHandler(this.pictureBoxNext_Click);
            // 
            // pictureBoxLast
            // 
            this.pictureBoxLast.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLast.Image")));
            this.pictureBoxLast.Location = new System.Drawing.Point(13, 277);
            this.pictureBoxLast.Name = "pictureBoxLast";
            this.pictureBoxLast.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxLast.Click += new System.EventHandler(this.pictureBoxLast_Click);
            // 
            // labelRecCount
            // 
            this.labelRecCount.Location = new System.Drawing.Point(3, 64);
            this.labelRecCount.Name = "labelRecCount";
            this.labelRecCount.Size = new System.Drawing.Size(67, 20);
            this.labelRecCount.Text = "labelRecCount";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Highlight;
            this.panel1.Controls.Add(this.kbdStatusLabel1);
            this.panel1.Controls.Add(this.buttonClose);
            this.panel1.Controls.Add(this.labelTitle);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 24);
            // 
            // kbdStatusLabel1
            // 
            this.kbdStatusLabel1.BackColor = System.Drawing.Color.White;
            this.kbdStatusLabel1.Location = new System.Drawing.Point(179, 3);
            this.kbdStatusLabel1.Name = "kbdStatusLabel1";
            this.kbdStatusLabel1.Size = new System.Drawing.Size(36, 17);
            this.kbdStatusLabel1.TerminalType = KBDStatusLabelLib.TerminalTypes.Auto;
            this.kbdStatusLabel1.Text = " xxx";
            this.kbdStatusLabel1.TimerIntervalMS = 300;
            // 
            // buttonClose
            // 
            this.buttonClose.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.buttonClose.Location = new System.Drawing.Point(219, 2);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(21, 20);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "X";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.labelTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelTitle.Location = new System.Drawing.Point(4, 4);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(172, 16);
            this.labelTitle.Text = "Scanned Item Enquiry";
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(180, 142);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(55, 20);
            this.btnNext.TabIndex = 39;
            this.btnNext.Text = "Next";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.Location = new System.Drawing.Point(126, 142);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(55, 20);
            this.btnPrev.TabIndex = 40;
            this.btnPrev.Text = "Prev";
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // FormEnquiry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.btnPrev);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelRecCount);
            this.Controls.Add(this.pictureBoxLast);
            this.Controls.Add(this.pictureBoxNext);
            this.Controls.Add(this.pictureBoxPrev);
            this.Controls.Add(this.pictureBoxFirst);
            this.Controls.Add(this.BtnChangeQty);
            this.Controls.Add(this.labelExtSellPriceLabel);
            this.Controls.Add(this.labelSellExt);
            this.Controls.Add(this.labelCostExt);
            this.Controls.Add(this.labelExtCostPriceLabel);
            this.Controls.Add(this.labelNewQtyLabel);
            this.Controls.Add(this.textBoxQty);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.labelQty);
            this.Controls.Add(this.labelSOHLabel);
            this.Controls.Add(this.labelSOH);
            this.Controls.Add(this.labelSell);
            this.Controls.Add(this.labelSellLabel);
            this.Controls.Add(this.labelCostLabel);
            this.Controls.Add(this.labelCost);
            this.Controls.Add(this.labelBarcode);
            this.Controls.Add(this.labelDesc);
            this.Controls.Add(this.textBoxBarcode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEnquiry";
            this.Text = "Scanned Item Enquiry";
            this.Load += new System.EventHandler(this.FormEnquiry_Load);
            this.Closed += new System.EventHandler(this.FormEnquiry_Closed);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

		/// <summary>
		/// Only stores the references; the scanner event is hooked in FormEnquiry_Load, not here.
		/// </summary>
		public FormEnquiry(PLUFile ThePLUFile,UserFile TheUserFile,Defines.Func TheFunc,BLLaserScanner TheScanner)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			EnqPLUFile = ThePLUFile;
			EnqUserFile = TheUserFile;
            EnqFunc = TheFunc;
            BarcodeScanner = TheScanner;
		}

        private void GetSettingsFromIniFile()
        {
            BLXMLIniFile IniFile = new BLXMLIniFile(Defines.IniFilePath, Defines.IniFileAppName);

            // Passes false as the default for the GS1-128 parsing switch.
            EnableGS1128 = IniFile.GetSetting(Defines.IniFileGenSectName, "EnableGS1128", false);

        }

		private void ClearItemDetails()
		{
			labelBarcode.Text = "";
            labelDesc.Text = "";
            labelCost.Text = "";
            labelSell.Text = "";
            labelSOH.Text = "";
            labelQty.Text = "";
            labelCostExt.Text = "";
            labelSellExt.Text = "";
            labelRecCount.Text  = "";
        }

        private void DisplayItemDetails()
        {
            // Assumes the PLU file and the user file are already positioned on the same item, as
            // LookupBarcode and GetPLUDataAndDisplay arrange before calling this.
            labelBarcode.Text = EnqPLUFile.GetBarcodeString();
            labelDesc.Text = EnqPLUFile.GetDescString();
            labelCost.Text = EnqPLUFile.GetCostPriceString();
            labelSell.Text = EnqPLUFile.GetSellPriceString();
            labelSOH.Text = EnqPLUFile.GetSOHString();
            labelQty.Text = EnqUserFile.GetQtyString(EnqPLUFile.CurrPLURec.AllowFractions);
            labelCostExt.Text = EnqUserFile.GetCostPriceTotString();
            labelSellExt.Text = EnqUserFile.GetSalePriceTotString();
            // CurrRecordNb is zero-based, so the fifth of ten records shows as "5/10".
            labelRecCount.Text = string.Format("{0:d}/{1:d}", EnqUserFile.CurrRecordNb + 1, EnqUserFile.RecordCount);
        }

		private void DoFormState(FormStates State)
		{
			// The barcode box is disabled only in AskQuantity; only ClearAll also hides the Next
			// and Prev buttons, so the other states leave them as LookupBarcode or the button
			// handlers set them.
			switch(State)
			{
				case FormStates.ClearAll:
					ClearItemDetails();
					labelNewQtyLabel.Visible = false;
					textBoxQty.Visible = false;
					textBoxQty.Text = "";
					BtnChangeQty.Visible = false;
                    btnNext.Visible = false;
                    btnPrev.Visible = false;
					textBoxBarcode.Enabled = true;
					textBoxBarcode.Text = "";
					textBoxBarcode.Focus();
					break;
				case FormStates.ItemFoundAskBarcode:
					DisplayItemDetails();
					textBoxBarcode.Enabled = true;
					textBoxBarcode.Text = "";
					textBoxBarcode.Focus();
					// Random-weight items cannot have their quantity changed, so the button and
					// the F2 shortcut that depends on it stay hidden.
					BtnChangeQty.Visible = !EnqPLUFile.CurrPLURec.IsRandomWeightEANCode;
					labelNewQtyLabel.Visible = false;
					textBoxQty.Visible = false;
					break;
				case FormStates.ItemNotFoundAskBarcode:
					ClearItemDetails();
					textBoxBarcode.Enabled = true;
					textBoxBarcode.Text = "";
					textBoxBarcode.Focus();
					BtnChangeQty.Visible = false;
					labelNewQtyLabel.Visible = false;
					textBoxQty.Visible = false;
					break;
				case FormStates.AskQuantity:
					textBoxBarcode.Enabled = false;						
					BtnChangeQty.Visible = false;
					labelNewQtyLabel.Visible = true;
					textBoxQty.Visible = true;
					textBoxQty.Text = "";
					textBoxQty.Focus();
					break;
			}
		}

		/// <summary>
		/// Used for record navigation and on load, where the barcode comes from the user file
		/// already in its stored form, so ManipulateBarcode is not applied and the symbology is
		/// passed as "Unknown".
		/// </summary>
		private void GetPLUDataAndDisplay(string CurrBarcode)
		{
			if(EnqPLUFile.BinSearchForBarcode(CurrBarcode,"Unknown") == false)
			{
				MessageBox.Show("Item not on PLU file\n\n|" + CurrBarcode + "|","Error",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
				DoFormState(FormStates.ItemNotFoundAskBarcode);
				return;
			}
			
			// ClearAll also empties the barcode box and hides Next and Prev before the details are
			// written back.
			DoFormState(FormStates.ClearAll);

			DisplayItemDetails();

			// Same random-weight rule as in DoFormState's ItemFoundAskBarcode case, applied here
			// because ClearAll hid the button.
			if(EnqPLUFile.CurrPLURec.IsRandomWeightEANCode)
			{
				BtnChangeQty.Visible = false;
			}
			else
			{
				BtnChangeQty.Visible = true;
			}

		}

		private void FormEnquiry_Load(object sender, System.EventArgs e)
		{
            BarcodeScanner.GoodRead += new GoodReadEventHandler(BarcodeScanner_GoodRead);

            GS1_128Lib = new GS1_128('\u001D', false);

            // Must run before any lookup, because ManipulateBarcode reads EnableGS1128.
            GetSettingsFromIniFile();

            kbdStatusLabel1.AlphaModeOff();

            kbdStatusLabel1.Start();

			// Cost and stock-on-hand visibility is set once here and is not changed by
			// DoFormState.
			labelCostLabel.Visible = EnqPLUFile.ShowCostPrice;
			labelCost.Visible = EnqPLUFile.ShowCostPrice;
			labelExtCostPriceLabel.Visible = EnqPLUFile.ShowCostPrice;
			labelCostExt.Visible = EnqPLUFile.ShowCostPrice;
			labelSOHLabel.Visible = EnqPLUFile.ShowSOH;
			labelSOH.Visible = EnqPLUFile.ShowSOH;

			DoFormState(FormStates.ClearAll);
			// Opens on the last user-file record, if there is one.
			if(EnqUserFile.ReadLastRecord())
			{
				GetPLUDataAndDisplay(EnqUserFile.Barcode);
			}
		}

		private void textBoxBarcode_GotFocus(object sender, System.EventArgs e)
		{
			// Together with the LostFocus handler, this means scans are accepted only while the
			// barcode box has focus.
			BarcodeScanner.Enable();
		}

		private void textBoxBarcode_LostFocus(object sender, System.EventArgs e)
		{
			BarcodeScanner.Disable();
		}

		private void textBoxBarcode_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Escape)
			{
				Close();
				return;
			}
			// F2 acts only when the Change Qty button is visible, so it respects the same
			// random-weight and item-found rules.
			if(e.KeyCode == Keys.F2)
			{
				if(BtnChangeQty.Visible)
                {
                    DoFormState(FormStates.AskQuantity);
                }
				return;
			}
			// Left and Right jump to the first and last records; Up and Down step back and
			// forward.
			if(e.KeyCode == Keys.Left)
			{
                pictureBoxFirst_Click(sender, e);
				return;
			}
			if(e.KeyCode == Keys.Right)
			{
                pictureBoxLast_Click(sender, e);
				return;
			}
			if(e.KeyCode == Keys.Up)
			{
                pictureBoxPrev_Click(sender, e);
				return;
			}
			if(e.KeyCode == Keys.Down)
			{
                pictureBoxNext_Click(sender, e);
				return;
			}
            if(e.KeyCode == Keys.Return)
			{
				if(textBoxBarcode.Text.Length == 0)
                {
                    return;
                }
                // Typed barcodes carry the symbology "Unknown", so the UPC-A zero padding in
                // ManipulateBarcode never applies to them.
                LookupBarcode(textBoxBarcode.Text,"Unknown");
			}
			return;
		}

		/// <summary>
		/// Returns the barcode in the 25-character stored form, or an empty string after showing an
		/// error when GS1-128 decoding fails. Steps run in order: trim, optional UPC padding,
		/// optional GS1-128 extraction, optional leading-zero stripping, width padding.
		/// </summary>
		public string ManipulateBarcode(string BarcodeIn,string BarcodeTypeIn)
        {
            bool rc=false;
            string GTIN;

    		BarcodeIn = BarcodeIn.Trim();

            // If the barcode is a UPC and the system defaults to pad UPC and to allow leading 0's, then
            // pad the UPC with 0 so that it correctly matches the PLU entry

            if( (BarcodeTypeIn == "UPC A\0") && EnqPLUFile.AcceptLeadingZeroes && EnqPLUFile.PadUPC )
            {
                // The type text from the scanner ends in a NUL character, which is why the
                // comparison includes it; "12345678901" becomes "012345678901".
                BarcodeIn = '0' + BarcodeIn;
            }

            // If barcode is a GS1-128 then parse the barcode for AI's 
            // and find the Barcode AI, strip and output the barcode
            if (BarcodeTypeIn == "Ean 128\0" || BarcodeIn.Length > 14)    // Check if we're receiving a Ean 128, or an EAN barcode with message included
            {
                // When GS1-128 support is off, a barcode longer than 14 characters continues
                // unchanged to the steps below.
                if (EnableGS1128)
                {
                    if (GS1_128Lib.ParseOneGS1128Barcode(BarcodeIn))
                    {
                        // AI 01 is tried first and AI 90 only if 01 is absent. If neither is
                        // present, the method returns an empty string and no search is made.
                        rc = GS1_128Lib.GetRawDataByAI("01", out GTIN);

                        if (rc == false)
                        {
                            rc = GS1_128Lib.GetRawDataByAI("90", out GTIN);
                        }

                        if (rc == false)
                        {
                            MessageBox.Show("Failed to decode barcode (1)\n\n|" + BarcodeIn + "|", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                            DoFormState(FormStates.ItemNotFoundAskBarcode);
                            return "";
                        }
                        BarcodeIn = GTIN;
                    }
                    else
                    {
                        MessageBox.Show("Failed to decode barcode (2)\n\n|" + BarcodeIn + "|", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        DoFormState(FormStates.ItemNotFoundAskBarcode);
                        return "";
                    }
                }
            }

            if(EnqPLUFile.AcceptLeadingZeroes == false && EnqPLUFile.IsNumeric(BarcodeIn))
			{
				// With leading zeroes not accepted, a numeric "000123" becomes "123".
				BarcodeIn = BarcodeIn.TrimStart(new char[] {'0'});
			}

			// A positive width right-aligns, so "123" becomes 22 spaces followed by "123"; a
			// longer string is not cut.
			BarcodeIn = string.Format("{0, 25:s}", BarcodeIn);   // Pad with spaces as barcode field is field of 25 characters
			return(BarcodeIn);
		}

		/// <summary>
		/// Looks in the user file first, so only items already scanned can be shown, then needs a
		/// PLU match using the real symbology.
		/// </summary>
		private void LookupBarcode(string barcodestr, string symbology)
		{
            // Hide next/prev buttons at start of lookup.
            btnNext.Visible = false;
            btnPrev.Visible = false;

			string scanbarcode = ManipulateBarcode(barcodestr,symbology);
			// An empty result means the barcode failed to decode, which has already been shown.
			if(scanbarcode.Length == 0)
			{
				return;
			}
			// A successful search leaves the user file on the first record with this barcode,
			// which DisplayItemDetails then reads.
			if(EnqUserFile.SeqSearchForFirstBarcode(scanbarcode) == true)
			{
				if(EnqPLUFile.BinSearchForBarcode(scanbarcode,symbology) == false)
				{
                    MessageBox.Show("Item not on PLU file\n\n|" + scanbarcode + "|", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					DoFormState(FormStates.ItemNotFoundAskBarcode);
					return;
				}				

				DoFormState(FormStates.ItemFoundAskBarcode);

                // Next and Prev are shown only when the user file reports another record with the
                // same barcode in that direction.
                if (EnqUserFile.CheckForNextBarcode(scanbarcode))
                    btnNext.Visible = true;

                if (EnqUserFile.CheckForPrevBarcode(scanbarcode))
                    btnPrev.Visible = true;            
            }
			else
			{
                MessageBox.Show("Item has not been scanned\n\n|" + scanbarcode + "|", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				DoFormState(FormStates.ItemNotFoundAskBarcode);
			}
		}

		private bool UpdateUserRecord()
		{
			string ConvertedStr;

			try
			{
				// Formatting to three decimals and parsing again rounds the quantity, so "2.34567"
				// gives "    2.346" and then 2.346.
				ConvertedStr = string.Format("{0,9:f3}", double.Parse(textBoxQty.Text));
                QtyEntered = double.Parse(ConvertedStr);
			}
			catch
			{
                MessageBox.Show("Invalid Quantity", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				DoFormState(FormStates.AskQuantity);
				return(false);
			}
			
			if(EnqPLUFile.CurrPLURec.AllowFractions == false)
			{
				try
				{
					// For whole-number items, int.Parse must succeed, so "2.5" is rejected and "3"
					// is accepted; QtyEntered is then taken from the raw text.
					int.Parse(textBoxQty.Text);
                    QtyEntered = double.Parse(textBoxQty.Text);
				}
				catch
				{
                    MessageBox.Show("Invalid Quantity - Must be an integer value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					DoFormState(FormStates.AskQuantity);
					return(false);
				}
			}

			// If this item requires serialisation, then quantity entered can only be 0 or 1

			if(EnqPLUFile.CurrPLURec.SerialNumberCount > 0)
			{
				// The 0-or-1 rule applies only to these functions; other functions allow any
				// quantity on serialised items.
				if(EnqFunc == Defines.Func.POReceive ||
					EnqFunc == Defines.Func.TIReceive ||
					EnqFunc == Defines.Func.TOIssue ||
					EnqFunc == Defines.Func.Sale ||
                    EnqFunc == Defines.Func.WorkOrder)
				{
                    if (QtyEntered != 0 && QtyEntered != 1)
					{
                        MessageBox.Show("The quantity for an item requiring serial numbers can only be changed to 0 or 1.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
						DoFormState(FormStates.AskQuantity);
						return(false);
					}
				}
			}

			// Passes the difference from the current quantity, so changing 5 to 3 adds -2.
			EnqUserFile.AddToExistingRecord(EnqPLUFile.CurrPLURec.CostPrice,
				EnqPLUFile.CurrPLURec.SellPrice,
                QtyEntered - EnqUserFile.Quantity);

			// On every failure path above, the form has already been put back in AskQuantity so
			// the user can re-enter the quantity.
			return(true);
		}

		private void textBoxQty_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Escape)
			{
				// Escape abandons the change and returns to the item display without touching the
				// user file.
				DoFormState(FormStates.ItemFoundAskBarcode);
				return;
			}
			// Return with an empty box is ignored; on success the item state redisplays, showing
			// the new quantity and totals.
			if(e.KeyCode == Keys.Return && textBoxQty.Text.Length > 0)
			{
				if(UpdateUserRecord() == false)
					return;
				DoFormState(FormStates.ItemFoundAskBarcode);
				return;
			}
		}

		private void BtnChangeQty_Click(object sender, System.EventArgs e)
		{
            DoFormState(FormStates.AskQuantity);
        }

        private void pictureBoxFirst_Click(object sender, System.EventArgs e)
        {
            // When the read fails, for example with no records, the display stays as it is; the
            // other three navigation handlers behave the same way.
            if(EnqUserFile.ReadFirstRecord() == false)
            {
                return;
            }
 
            GetPLUDataAndDisplay(EnqUserFile.Barcode);

        }

		private void pictureBoxPrev_Click(object sender, System.EventArgs e)
		{
			if(EnqUserFile.ReadPrevRecord() == false)
			{
				return;
			}

			GetPLUDataAndDisplay(EnqUserFile.Barcode);
        }

		private void pictureBoxNext_Click(object sender, System.EventArgs e)
		{
			if(EnqUserFile.ReadNextRecord() == false)
			{
				return;
			}

			GetPLUDataAndDisplay(EnqUserFile.Barcode);
        }

		private void pictureBoxLast_Click(object sender, System.EventArgs e)
		{
			if(EnqUserFile.ReadLastRecord() == false)
			{
				return;
			}
			GetPLUDataAndDisplay(EnqUserFile.Barcode);
		}

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

		private void textBoxBarcode_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Return is acted on in KeyDown; marking the character handled stops the box from
			// processing it as well.
			if(e.KeyChar == '\r')
			{
				// We are handling the keypress event and don't need to send it to the control
				e.Handled = true;
			}
		}

		private void textBoxQty_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == '\r')
			{
				// We are handling the keypress event and don't need to send it to the control
				e.Handled = true;
			}
		}

        /// <summary>
        /// Shows the raw scan in the box but looks up using the scanner's type text, which
        /// ManipulateBarcode compares against its own type strings.
        /// </summary>
        public void BarcodeScanner_GoodRead(object sender, GoodReadEventArgs e)
        {
            textBoxBarcode.Text = e.TheScanner.BarcodeDataAsText;
			LookupBarcode(e.TheScanner.BarcodeDataAsText, e.TheScanner.BarcodeTypeAsText);
        }
 
        private void FormEnquiry_Closed(object sender, System.EventArgs e)
        {
            // A new delegate for the same method and target compares equal, so this removes the
            // handler added in FormEnquiry_Load.
            BarcodeScanner.GoodRead -= new GoodReadEventHandler(BarcodeScanner_GoodRead);

            kbdStatusLabel1.Stop();
        }

        private void btnNext_Click(object sender, System.EventArgs e)
        {
            // Moves the user file to the next record with this barcode; the PLU record is left as
            // is, since the barcode and so the item are unchanged.
            EnqUserFile.SeqSearchForNextBarcode(EnqUserFile.Barcode);

            DoFormState(FormStates.ItemFoundAskBarcode);

            btnNext.Visible = EnqUserFile.CheckForNextBarcode(EnqUserFile.Barcode);

            // Having moved forward from a matching record, an earlier match exists, so Prev is
            // shown.
            btnPrev.Visible = true;          
        }

        private void btnPrev_Click(object sender, System.EventArgs e)
        {
            EnqUserFile.SeqSearchForPrevBarcode(EnqUserFile.Barcode);

            DoFormState(FormStates.ItemFoundAskBarcode);

            btnPrev.Visible = EnqUserFile.CheckForPrevBarcode(EnqUserFile.Barcode);
            
            // Mirrors btnNext_Click: having moved back from a match, a later one exists, so Next
            // is shown.
            btnNext.Visible = true;
        }

    }
}
