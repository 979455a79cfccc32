/*
 * Runs a handheld scan-and-count screen. Each barcode, scanned or typed, is looked up in a PLU
 * file, and the counted quantity is appended as records to a user file chosen when the form loads.
 * Load opens both files; a failure to open either, or an empty file choice, closes the form at
 * once, and Closed closes whichever files were opened and detaches the scanner. Scans and the
 * Return key both go through LookupBarcode, which may parse GS1-128 data and then either records a
 * quantity at once or moves to the quantity step handled by AddUpdateRecord. The dialogs that read
 * scans themselves (file selection, enquiry, serial entry) are bracketed by detaching and
 * reattaching the GoodRead handler.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using datalogic.hardware;

namespace SolreNo
{
    public class FormStocktake : Form
    {
        /// <summary>
        /// Screen steps passed to DoFormState. The three barcode steps enable only the barcode box,
        /// and AskQuantity enables only the quantity box.
        /// </summary>
        enum FormStates
        {
            ClearAll = 1,
            ItemFoundAskBarcode = 2,
            ItemNotFoundAskBarcode = 3,
            AskQuantity = 4
        };

        /// <summary>
        /// Item master file opened in Load. BinSearchForBarcode in LookupBarcode sets its
        /// CurrPLURec, which DisplayItemDetails and AddUpdateRecord then read, so a lookup must
        /// come before any record write.
        /// </summary>
        PLUFile ItemPLUFile;
        /// <summary>
        /// File the counted records are written to, named by the selection dialog in
        /// GetUserFilename. It stays null if Load exits before opening it, which is why Closed
        /// checks it for null.
        /// </summary>
        UserFile ItemUserFile;

        /// <summary>
        /// Scanner passed in by the caller. This form attaches its GoodRead handler in Load and
        /// detaches it in Closed and around each dialog that reads scans itself.
        /// </summary>
        BLLaserScanner BarcodeScanner;

        /// <summary>
        /// Set from the chosen filename in GetUserFilename and appended to the title by DoTitle.
        /// </summary>
        string Identifier;
        /// <summary>
        /// Quantity last accepted by AddUpdateRecord, rounded to three decimals; textBoxQty_KeyDown
        /// formats it into labelQty after a successful write.
        /// </summary>
        double QtyEntered;

        /// <summary>
        /// GS1-128 parser created in Load with the ASCII group separator (0x1D) as its field
        /// separator. LookupBarcode parses one barcode into it and then queries it by AI.
        /// </summary>
        GS1_128 GS1_128Lib;
        /// <summary>
        /// Flags set by GetSettingsFromIniFile. Each defaults to false, and each later one is read
        /// only when the one before it is on.
        /// </summary>
        bool EnableGS1128;
        bool AutoPopQty;
        bool EnableAI30;
        bool EnableAI310y;
        bool EnableAI315y;

        /// <summary>
        /// Business function chosen by the caller; it picks the title text and decides whether
        /// serial numbers are asked for.
        /// </summary>
        Defines.Func TheFunc;
        /// <summary>
        /// Shared text-entry dialog, built with the scanner in Load and reused for every serial
        /// number prompt.
        /// </summary>
        BLCommon.FormGetString GetStringForm;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textBoxBarcode;
        private System.Windows.Forms.Label labelDesc;
        private System.Windows.Forms.Label labelBarcode;
        private System.Windows.Forms.Label labelCost;
        private System.Windows.Forms.Label labelCostLabel;
        private System.Windows.Forms.Label labelSellLabel;
        private System.Windows.Forms.Label labelSell;
        private System.Windows.Forms.Label labelSOHLabel;
        private System.Windows.Forms.Label labelSOH;
        private System.Windows.Forms.TextBox textBoxQty;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelQty;
        private System.Windows.Forms.Label labelCostGT;
        private System.Windows.Forms.Label labelSellGT;
        private System.Windows.Forms.Label labelSellGTLabel;
        private System.Windows.Forms.Label labelCostGTLabel;
        internal System.Windows.Forms.Button BtnEnquiry;
        internal System.Windows.Forms.Button btnDeleteFile;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button buttonClose;
        private datalogic.device.Beeper beeper1;
        /// <summary>
        /// Keyboard status indicator. It is stopped while another form holds the screen and
        /// restarted with alpha mode off afterwards.
        /// </summary>
        private KBDStatusLabelLib.KBDStatusLabel kbdStatusLabel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelSale;
        private System.Windows.Forms.Label labelSaleText;

        /// <summary>
        /// Stores the function, scanner and colour; no files are opened until Load. The Title set
        /// here is replaced by DoTitle once Load succeeds, so it only shows if Load closes early.
        /// </summary>
        public FormStocktake(Defines.Func FuncType, BLLaserScanner TheScanner, String Title, Color BackgroundColor)
        {
            InitializeComponent();
            labelTitle.Text = Title;
            this.TheFunc = FuncType;
            this.BackColor = BackgroundColor;
            this.BarcodeScanner = TheScanner;
        }

        /// <summary>
        /// Reads the GS1-128 options from the XML ini file as a chain: AutoPopQty is read only if
        /// EnableGS1128 is true, and the three AI flags only if AutoPopQty is true. For example,
        /// with EnableGS1128 false every flag stays false and LookupBarcode skips GS1 parsing
        /// entirely.
        /// </summary>
        private void GetSettingsFromIniFile()
        {
            BLXMLIniFile IniFile;

            IniFile = new BLXMLIniFile(Defines.IniFilePath, Defines.IniFileAppName);

            EnableGS1128 = IniFile.GetSetting(Defines.IniFileGenSectName, "EnableGS1128", false);
            if (EnableGS1128)
            {
                AutoPopQty = IniFile.GetSetting(Defines.IniFileGenSectName, "AutoPopQty", false);

                if (AutoPopQty)
                {
                    EnableAI30 = IniFile.GetSetting(Defines.IniFileGenSectName, "EnableAI30", false);
                    EnableAI310y = IniFile.GetSetting(Defines.IniFileGenSectName, "EnableAI310y", false);
                    EnableAI315y = IniFile.GetSetting(Defines.IniFileGenSectName, "EnableAI315y", false);
                }
            }
        }

        /// <summary>
        /// Builds the title from TheFunc and Identifier, so it must run after GetUserFilename has
        /// set Identifier. PI shows a fixed title without the identifier, and an unlisted function
        /// shows an error title.
        /// </summary>
        private void DoTitle()
        {
            switch (TheFunc)
            {
                case Defines.Func.PI: this.labelTitle.Text = "Physical Inventory"; break;
                case Defines.Func.POCreate: this.labelTitle.Text = "PO Cr " + Identifier; break;
                case Defines.Func.POReceive: this.labelTitle.Text = "PO Rec " + Identifier; break;
                case Defines.Func.TICreate: this.labelTitle.Text = "TI Cr " + Identifier; break;
                case Defines.Func.TIReceive: this.labelTitle.Text = "TI Rec " + Identifier; break;
                case Defines.Func.TOCreate: this.labelTitle.Text = "TO Cr " + Identifier; break;
                case Defines.Func.TOIssue: this.labelTitle.Text = "TO Iss " + Identifier; break;
                case Defines.Func.Sale: this.labelTitle.Text = "Sale " + Identifier; break;
                case Defines.Func.WorkOrder: this.labelTitle.Text = "Work Ord " + Identifier; break;
                case Defines.Func.Quote: this.labelTitle.Text = "Quote " + Identifier; break;
                default: this.labelTitle.Text = "Error - Unknown Function"; break;
            }
        } 
        
        /// <summary>
        /// Shows the file-selection form, which uses the scanner itself, so this form's GoodRead
        /// handler and status label are paused while it is open and restored after it closes. Also
        /// derives Identifier from the returned name; Load treats an empty name as nothing chosen.
        /// </summary>
        private string GetUserFilename(Defines.Func CurrFunc)
        {
            string Filename;

            BarcodeScanner.GoodRead -= BarcodeScanner_GoodRead;
            kbdStatusLabel1.Stop();

            FormSelectUserFile FormSelect = new FormSelectUserFile(BarcodeScanner);
            Filename = FormSelect.GetUserFilename(CurrFunc);
            Identifier = FormSelect.GetIdentifierFromFilename(Filename, TheFunc);
            FormSelect.Dispose();

            kbdStatusLabel1.AlphaModeOff();
            kbdStatusLabel1.Start();
            BarcodeScanner.GoodRead += BarcodeScanner_GoodRead;

            return Filename;
        }

        /// <summary>
        /// Order matters here. The handler and parser exist before any scan can arrive, settings
        /// are read before LookupBarcode needs them, and the PLU file is opened before the user
        /// file, so each early return closes only what is already open.
        /// </summary>
        private void FormStocktake_Load(object sender, EventArgs e)
        {
            string UserFilename;

            GetStringForm = new BLCommon.FormGetString(BarcodeScanner);
            BarcodeScanner.GoodRead += BarcodeScanner_GoodRead;
            GS1_128Lib = new GS1_128('\u001D', false);

            GetSettingsFromIniFile();

            kbdStatusLabel1.AlphaModeOff();
            kbdStatusLabel1.Start();

            // Open PLU
            ItemPLUFile = new PLUFile(Defines.PLUFilename);
            // If the PLU file cannot open, the form closes before a user file is chosen; Closed
            // then skips the null ItemUserFile.
            if (!ItemPLUFile.Open())
            {
                Close();
                return;
            }

            // Do Filename - must select or create
            UserFilename = GetUserFilename(TheFunc);          

            // An empty name means the selection was abandoned, so the already opened PLU file is
            // closed before Close.
            if (UserFilename.Length == 0)
            {
                ItemPLUFile.Close();
                Close();
                return ;
            }

            // Open UserFile
            ItemUserFile = new UserFile(UserFilename);
            if (!ItemUserFile.Open())
            {
                ItemPLUFile.Close();
                Close();
                return;
            }

            DoTitle();

            // Cost and sell labels sit at the same spots in the layout, so ShowCostPrice shows one
            // set and hides the other. ShowTot can then hide both grand totals, and the sale price
            // row is never hidden.
            labelCostLabel.Visible = ItemPLUFile.ShowCostPrice;
            labelCost.Visible = ItemPLUFile.ShowCostPrice;
            labelCostGTLabel.Visible = ItemPLUFile.ShowCostPrice;
            labelCostGT.Visible = ItemPLUFile.ShowCostPrice;

            labelSellLabel.Visible = !ItemPLUFile.ShowCostPrice;
            labelSell.Visible = !ItemPLUFile.ShowCostPrice;
            labelSellGTLabel.Visible = !ItemPLUFile.ShowCostPrice;
            labelSellGT.Visible = !ItemPLUFile.ShowCostPrice;

            labelSOHLabel.Visible = ItemPLUFile.ShowSOH;
            labelSOH.Visible = ItemPLUFile.ShowSOH;

            if (!ItemPLUFile.ShowTot)
            {
                labelCostGTLabel.Visible = false;
                labelCostGT.Visible = false;
                labelSellGTLabel.Visible = false;
                labelSellGT.Visible = false;
            }

            // Starts in the barcode step with cleared details and the current totals of the chosen
            // file.
            DoFormState(FormStates.ClearAll);
        }

        /// <summary>
        /// Runs on every close, including the early closes from Load, so each file is closed only
        /// if it was created.
        /// </summary>
        private void FormStocktake_Closed(object sender, EventArgs e)
        {
            if (ItemPLUFile != null)
                ItemPLUFile.Close();
            if (ItemUserFile != null)
                ItemUserFile.Close();

            BarcodeScanner.Disable();
            BarcodeScanner.GoodRead -= BarcodeScanner_GoodRead;

            kbdStatusLabel1.Stop();
        }

        /// <summary>
        /// Totals are read back from the user file, so they include every record written so far;
        /// refreshed on each move to a barcode step.
        /// </summary>
        private void DisplayTotals()
        {
            labelCostGT.Text = ItemUserFile.GetCostPriceGTString();
            labelSellGT.Text = ItemUserFile.GetSalePriceGTString();
        }

        private void ClearItemDetails()
        {
            labelBarcode.Text = "";
            labelDesc.Text = "";
            labelCost.Text = "";
            labelSell.Text = "";
            labelSOH.Text = "";
            labelQty.Text = "";
            labelSale.Text = "";
            labelSaleText.Text = "";
        }

        /// <summary>
        /// Shows the record found by the last BinSearchForBarcode, and SaleType 1 adds the sale
        /// dates. For SaleType values other than 0, 1 or 2, labelSaleText keeps its previous text;
        /// in AskQuantity that text is empty because ClearItemDetails runs first.
        /// </summary>
        private void DisplayItemDetails()
        {
            labelBarcode.Text = ItemPLUFile.GetBarcodeString();
            labelDesc.Text = ItemPLUFile.GetDescString();
            labelCost.Text = ItemPLUFile.GetCostPriceString();
            labelSell.Text = ItemPLUFile.GetSellPriceString();
            labelSOH.Text = ItemPLUFile.GetSOHString();
            labelSale.Text = ItemPLUFile.GetSalePriceString();
            if (ItemPLUFile.CurrPLURec.SaleType == 0)
                labelSaleText.Text = "Not on sale";
            else if (ItemPLUFile.CurrPLURec.SaleType == 1)
                labelSaleText.Text = "On sale from " + ItemPLUFile.CurrPLURec.SaleStartDate + " to " + ItemPLUFile.CurrPLURec.SaleEndDate;
            else if (ItemPLUFile.CurrPLURec.SaleType == 2)
                labelSaleText.Text = "On scheduled sale";
        }

        /// <summary>
        /// ClearAll and ItemNotFoundAskBarcode have the same effect, and ItemFoundAskBarcode
        /// differs only by keeping the last item's details on screen. AskQuantity moves focus off
        /// the barcode box, whose LostFocus handler disables the scanner, and pre-fills 1 as
        /// selected text so a typed number replaces it. Totals are not refreshed in that step.
        /// </summary>
        private void DoFormState(FormStates State)
        {
            switch (State)
            {
                case FormStates.ClearAll :
                    ClearItemDetails();
                    this.textBoxBarcode.Enabled = true;
                    this.textBoxBarcode.Text = "";
                    this.textBoxBarcode.Focus();
                    this.textBoxQty.Enabled = false;
                    this.textBoxQty.Text = "";
                    DisplayTotals();
                    break;

                case FormStates.ItemFoundAskBarcode :
                    DisplayItemDetails();
                    this.textBoxBarcode.Enabled = true;
                    this.textBoxBarcode.Text = "";
                    this.textBoxBarcode.Focus();
                    this.textBoxQty.Enabled = false;
                    this.textBoxQty.Text = "";
                    DisplayTotals();
                    break;

                case FormStates.ItemNotFoundAskBarcode:
                    ClearItemDetails();
                    this.textBoxBarcode.Enabled = true;
                    this.textBoxBarcode.Text = "";
                    this.textBoxBarcode.Focus();
                    this.textBoxQty.Enabled = false;
                    this.textBoxQty.Text = "";
                    DisplayTotals();
                    break;
                
                case FormStates.AskQuantity :
                    ClearItemDetails();
                    DisplayItemDetails();
                    this.textBoxBarcode.Enabled = false;
                    this.textBoxQty.Enabled = true;
                    this.textBoxQty.Text = "1";
                    this.textBoxQty.SelectAll();
                    this.textBoxQty.Focus();
                    break;
            }
        }

        /// <summary>
        /// Resolves a scanned or typed barcode to a PLU record. It then either writes a record at
        /// once (GS1 quantity AI, random-weight EAN, or NoQuantityPrompt with quantity 1) or moves
        /// to the quantity step. Each miss beeps, shows the barcode between bars and returns to the
        /// barcode step.
        /// </summary>
        private void LookupBarcode(string barcodestr, string symbology)
        {
            string BarcodeType, GTIN;
            bool BarcodeDataFound = false;
            string ExtractedAIData;
            
            // Automatic extraction of GTIN, weight and quantity from a GS1-128 barcode
            if (EnableGS1128)
            {
                // Drops the last character of the symbology name before comparing. Typed input
                // passes "Unknown", which becomes "Unknow", so for keyed entry only the length
                // test can start GS1 parsing.
                BarcodeType = symbology.Substring(0,symbology.Length-1);
                // A plain GTIN has at most 14 digits, so a longer string is taken as carrying AIs;
                // for example, a keyed "01" followed by 14 digits is 16 characters and is parsed
                // here.
                if (BarcodeType == "Ean 128" || barcodestr.Length > 14)   // Probably a GS1-128 barcode
                {
                    if (GS1_128Lib.ParseOneGS1128Barcode(barcodestr))
                    {
                        // GTIN has AI 01 or 90
                        BarcodeDataFound = GS1_128Lib.GetRawDataByAI("01", out GTIN);
                        if (!BarcodeDataFound)
                        {
                            BarcodeDataFound = GS1_128Lib.GetRawDataByAI("90", out GTIN);
                        }

                        // When neither AI 01 nor AI 90 is present this block is skipped, and the
                        // full original string falls through to the plain lookup below.
                        if (BarcodeDataFound)
                        {
                            // From here the extracted GTIN replaces the scanned string for lookup
                            // and display.
                            barcodestr = GTIN;
                            if (!ItemPLUFile.BinSearchForBarcode(barcodestr,symbology))
                            {
                                beeper1.Beep(700, 400);
                                MessageBox.Show(@"Item not on file" + "\n\n" + @"|" + barcodestr + @"|", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                DoFormState(FormStates.ItemNotFoundAskBarcode);
                                return;
                            }

                            textBoxBarcode.Text = barcodestr;

                            // In the GS1 specifications AI 30 is a variable count, 310y a net
                            // weight in kilograms and 315y a net volume in litres. The first
                            // enabled AI present in the barcode wins, so a label with both a count
                            // and a weight fills in the count.
                            if (AutoPopQty)
                            {
                                // Order of checking these AIs is important
                                if (EnableAI30 &&  GS1_128Lib.GetFormattedDataByAI("30", out ExtractedAIData))
                                {
                                    this.textBoxQty.Text = ExtractedAIData;
                                    // On failure AddUpdateRecord has already switched to
                                    // AskQuantity, so nothing more is needed here.
                                    if (AddUpdateRecord())
                                    {
                                        this.labelQty.Text = textBoxQty.Text;
                                        DoFormState(FormStates.ItemFoundAskBarcode);
                                    }
                                }
                                else if (EnableAI310y && GS1_128Lib.GetFormattedDataByAI("310", out ExtractedAIData))
                                {
                                    this.textBoxQty.Text = ExtractedAIData;
                                    if (AddUpdateRecord())
                                    {
                                        this.labelQty.Text = textBoxQty.Text;
                                         DoFormState(FormStates.ItemFoundAskBarcode);
                                    }
                                }
                                else if (EnableAI315y && GS1_128Lib.GetFormattedDataByAI("315", out ExtractedAIData))
                                {
                                    this.textBoxQty.Text = ExtractedAIData;
                                    if (AddUpdateRecord())
                                    {
                                        this.labelQty.Text = textBoxQty.Text;
                                        DoFormState(FormStates.ItemFoundAskBarcode);
                                    }
                                }
                                else
                                {
                                    DoFormState(FormStates.AskQuantity);
                                }
                            }
                            else
                                DoFormState(FormStates.AskQuantity);

                            // Whether the quantity was written, asked for or rejected, the plain
                            // lookup below never runs for a GTIN that came from GS1 data.
                            return; // Accept item if no error
                        }
                    }
                    else
                    {
                        // A parse failure stops here without trying the raw string as a plain
                        // barcode.
                        MessageBox.Show(@"Failed to decode barcode" + "\n\n" + @"|" + barcodestr + @"|", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        DoFormState(FormStates.ItemNotFoundAskBarcode);
                        return ;    // Failed to decode successfully
                    }
                }
            }

            if (!ItemPLUFile.BinSearchForBarcode(barcodestr, symbology))
            {
                beeper1.Beep(700, 400);
                MessageBox.Show(@"Item not on file" + "\n\n" + @"|" + barcodestr + @"|", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                DoFormState(FormStates.ItemNotFoundAskBarcode);
            }
            else
            {
                // A random-weight EAN carries its quantity in the barcode, so the quantity is
                // taken from it and written without a prompt.
                if (ItemPLUFile.CurrPLURec.IsRandomWeightEANCode)  // Weigh EAN
                {
                    textBoxQty.Text = ItemPLUFile.GetRandomWeightEANCodeQtyStr(barcodestr);
                    if (AddUpdateRecord())
                    {
                        this.labelQty.Text = textBoxQty.Text;
                        DoFormState(FormStates.ItemFoundAskBarcode); 
                    }
                }
                else
                {
                    // NoQuantityPrompt counts each scan as one unit.
                    if (ItemPLUFile.NoQuantityPrompt)
                    {
                        textBoxQty.Text = "1";
                        if (AddUpdateRecord())
                        {
                            this.labelQty.Text = textBoxQty.Text;
                            DoFormState(FormStates.ItemFoundAskBarcode);
                        }
                    }
                    else
                        DoFormState(FormStates.AskQuantity);
                }
            }
        }

        /// <summary>
        /// Escape closes the form, F1 and F4 act like the two buttons, and Return with non-empty
        /// text looks up the typed barcode with symbology "Unknown".
        /// </summary>
        private void textBoxBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();

            if (e.KeyCode == Keys.F1)
                BtnEnquiry_Click(sender, e);

            if (e.KeyCode == Keys.F4)
                btnDeleteFile_Click(sender, e);

            if ((e.KeyCode == Keys.Return) && (textBoxBarcode.Text.Length != 0))
            {
                LookupBarcode(textBoxBarcode.Text,"Unknown"); 
            }
        }

        /// <summary>
        /// Checks textBoxQty against CurrPLURec and appends to the user file. On an error it shows
        /// a message, goes back to AskQuantity and returns false; it returns true once records are
        /// written, and callers set labelQty only on true.
        /// </summary>
        private bool AddUpdateRecord()
        {
            string QtyStr, Serial1, Serial2, Serial3;
            double Qty;

            try
            {
                Qty = Double.Parse(textBoxQty.Text);
                // Non-numeric text throws from Double.Parse and lands in the catch. Above 10000
                // the user must confirm, with No as the default button, and anything above
                // 9999999.999 is refused even after confirming.
                if (Qty > 10000.0)
                {
                    if (MessageBox.Show("This is a very large quantity. Are you sure?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        DoFormState(FormStates.AskQuantity);
                        return false;
                    }
                }

                if (Qty > 9999999.999)
                {
                    MessageBox.Show(@"Invalid Quantity - too big", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    DoFormState(FormStates.AskQuantity);
                    return false;
                }
            }
            catch
            {
                beeper1.Beep(700, 400);
                MessageBox.Show(@"Invalid Quantity", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                DoFormState(FormStates.AskQuantity);
                return false;
            }

            try
            {
                // Formatting to three decimals and parsing back rounds the quantity; for example,
                // "2.34567" becomes "    2.346" and QtyEntered becomes 2.346. The width of nine
                // only pads on the left.
                QtyStr = String.Format("{0,9:f3}", double.Parse(textBoxQty.Text));
                QtyEntered = double.Parse(QtyStr);
            }
            catch
            {
                beeper1.Beep(700, 400);
                MessageBox.Show(@"Invalid Quantity", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                DoFormState(FormStates.AskQuantity);
                return false;
            }

            // Must be integer if not integer item and quantity is fractional
            if (!ItemPLUFile.CurrPLURec.AllowFractions)
            {
                // Check fractions
                try
                {
                    // Int32.Parse rejects any decimal point, so for an item without fractions "3"
                    // is accepted, while "3.0" and "2.5" both get the integer error. When
                    // accepted, QtyEntered is set to that whole value.
                    Int32.Parse(textBoxQty.Text);

                    QtyEntered = double.Parse(textBoxQty.Text);
                }
                catch
                {
                    beeper1.Beep(700, 400);
                    MessageBox.Show(@"Invalid Quantity - Must be an integer value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    DoFormState(FormStates.AskQuantity);
                    return false;
                }
            }

            bool AllowSerialNumbers;

            AllowSerialNumbers = false;
            // Serial numbers are taken only for items with a SerialNumberCount above zero, and
            // only in the receive, issue, sale and work-order functions. PI, Quote and the create
            // functions write one record for the whole quantity instead.
            if (ItemPLUFile.CurrPLURec.SerialNumberCount > 0)
            {
                if (TheFunc == Defines.Func.POReceive)
                    AllowSerialNumbers = true;
                if (TheFunc == Defines.Func.TIReceive)
                    AllowSerialNumbers = true;
                if (TheFunc == Defines.Func.TOIssue)
                    AllowSerialNumbers = true;
                if (TheFunc == Defines.Func.Sale)
                    AllowSerialNumbers = true;
                if (TheFunc == Defines.Func.WorkOrder)
                    AllowSerialNumbers = true;
            }

            if (AllowSerialNumbers)
            {
                // Runs one pass per unit while i is below QtyEntered, so 3 gives three passes and
                // a fractional 2.5 also gives three. Each pass writes its own record with quantity
                // 1.
                for (int i = 0; i < QtyEntered; i++)
                {
                    Serial1 = "";
                    Serial2 = "";
                    Serial3 = "";

                    // Detached so that scans during the prompts reach the string dialog, which was
                    // built with the same scanner, instead of starting a new lookup; reattached at
                    // the end of each pass.
                    BarcodeScanner.GoodRead -= BarcodeScanner_GoodRead;

                    if (ItemPLUFile.CurrPLURec.SerialNumberCount > 0)
                    {
                        GetStringForm.Title = "Serial Number";
                        GetStringForm.Message = string.Format("Enter or scan the serial number.\r\n\r\nItem {0:d} of {1:f0}\r\n\r\nSerial Nb {2:d} of {3:d}", i + 1, QtyEntered, 1, ItemPLUFile.CurrPLURec.SerialNumberCount);
                        beeper1.Beep(700, 800);
                        // Asks for up to three serials, one prompt per step of SerialNumberCount.
                        // Cancelling a prompt skips the later ones for this unit, and the record
                        // is still written with the serials not entered left empty.
                        if (GetStringForm.ShowDialog() == DialogResult.OK)
                        {
                            Serial1 = GetStringForm.TheString;

                            if (ItemPLUFile.CurrPLURec.SerialNumberCount > 1)
                            {
                                GetStringForm.Message = string.Format("Enter or scan the second serial number.\r\n\r\nItem {0:d} of {1:f0}\r\n\r\nSerial Nb {2:d} of {3:d}", i + 1, QtyEntered, 2, ItemPLUFile.CurrPLURec.SerialNumberCount);
                                beeper1.Beep(700, 800);
                                if (GetStringForm.ShowDialog() == DialogResult.OK)
                                {
                                    Serial2 = GetStringForm.TheString;

                                    if (ItemPLUFile.CurrPLURec.SerialNumberCount > 2)
                                    {
                                        GetStringForm.Message = string.Format("Enter or scan the third serial number.\r\n\r\nItem {0:d} of {1:f0}\r\n\r\nSerial Nb {2:d} of {3:d}", i + 1, QtyEntered, 3, ItemPLUFile.CurrPLURec.SerialNumberCount);
                                        beeper1.Beep(700, 800);
                                        if (GetStringForm.ShowDialog() == DialogResult.OK)
                                        {
                                            Serial3 = GetStringForm.TheString;
                                        }
                                    }
                                }
                            }
                        }
                        // Random-weight items are stored under RandomWeightEANCode rather than
                        // Barcode, here and in the non-serial branch.
                        if (ItemPLUFile.CurrPLURec.IsRandomWeightEANCode)
                            ItemUserFile.CreateNewRecord(ItemPLUFile.CurrPLURec.RandomWeightEANCode, ItemPLUFile.CurrPLURec.CostPrice, ItemPLUFile.CurrPLURec.SellPrice, 1, Serial1, Serial2, Serial3);
                        else
                            ItemUserFile.CreateNewRecord(ItemPLUFile.CurrPLURec.Barcode, ItemPLUFile.CurrPLURec.CostPrice, ItemPLUFile.CurrPLURec.SellPrice, 1, Serial1, Serial2, Serial3);
                    }

                    BarcodeScanner.GoodRead += BarcodeScanner_GoodRead;

                }
            }
            else
            {
                // Without serials, the whole quantity goes into one record with empty serial
                // fields.
                if (ItemPLUFile.CurrPLURec.IsRandomWeightEANCode)
                    ItemUserFile.CreateNewRecord(ItemPLUFile.CurrPLURec.RandomWeightEANCode, ItemPLUFile.CurrPLURec.CostPrice, ItemPLUFile.CurrPLURec.SellPrice, QtyEntered, "", "", "");
                else
                    ItemUserFile.CreateNewRecord(ItemPLUFile.CurrPLURec.Barcode, ItemPLUFile.CurrPLURec.CostPrice, ItemPLUFile.CurrPLURec.SellPrice, QtyEntered, "", "", "");
            }
            return true;
        }

        /// <summary>
        /// Escape drops the item and returns to the barcode step without writing anything. After a
        /// successful Return, labelQty shows QtyEntered with three decimals for fractional items
        /// and none otherwise, e.g. 2.346 or 3.
        /// </summary>
        private void textBoxQty_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                DoFormState(FormStates.ClearAll);

            if (e.KeyCode == Keys.F1)
                BtnEnquiry_Click(sender, e);

            if (e.KeyCode == Keys.F4)
                btnDeleteFile_Click(sender, e);

            if ((e.KeyCode == Keys.Return) && (textBoxQty.Text.Length !=0))
            {
                if (AddUpdateRecord())
                {
                    if (ItemPLUFile.CurrPLURec.AllowFractions)
                        labelQty.Text = string.Format("{0:f3}", QtyEntered);
                    else
                        labelQty.Text = string.Format("{0:f0}", QtyEntered);
                    
                    DoFormState(FormStates.ItemFoundAskBarcode);
                }
            }
        }

        /// <summary>
        /// The scanner is enabled only while the barcode box has focus, so scans are not taken
        /// during the quantity step.
        /// </summary>
        private void textBoxBarcode_GotFocus(object sender, EventArgs e)
        {
            BarcodeScanner.Enable();
        }
        private void textBoxBarcode_LostFocus(object sender, EventArgs e)
        {
            BarcodeScanner.Disable();
        }

        /// <summary>
        /// Needs two Yes answers before clearing. The file is closed, deleted and reopened under
        /// the same name to give an empty file; if reopening fails the form closes, since later
        /// writes and totals need an open ItemUserFile.
        /// </summary>
        private void DeleteCurrentUserFile()
        {
            BLCommon.FormQuestion FormAsk = new BLCommon.FormQuestion("\r\n\r\nThis will delete all the items scanned in this file. \r\n\r\nAre you sure?");
            if (FormAsk.ShowDialog() == DialogResult.Yes)
            {
                BLCommon.FormQuestion FormAsk2 = new BLCommon.FormQuestion("\r\n\r\nAre you really sure?");
                if (FormAsk2.ShowDialog() == DialogResult.Yes)
                {
                    ItemUserFile.Close();
                    ItemUserFile.Delete();
                    if (!ItemUserFile.Open())
                    {
                        MessageBox.Show("Failed to Reopen File", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        Close();
                    }
                    else
                    {
                        DoFormState(FormStates.ClearAll);
                    }
                }
                FormAsk2.Dispose();
            }
            FormAsk.Dispose();
        }

        /// <summary>
        /// When records exist, opens the enquiry form over the same two files and scanner, with
        /// this form's handler and status label paused. Either way the screen returns to the
        /// barcode step, dropping any item still waiting for a quantity.
        /// </summary>
        private void BtnEnquiry_Click(object sender, EventArgs e)
        {
            if (ItemUserFile.RecordCount == 0)
            {
                beeper1.Beep(700, 400);
                MessageBox.Show("No items have been scanned", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            else
            {
                BarcodeScanner.GoodRead -= BarcodeScanner_GoodRead;
                kbdStatusLabel1.Stop();
                FormEnquiry FormEnq = new FormEnquiry(ItemPLUFile, ItemUserFile, TheFunc, BarcodeScanner);
                FormEnq.ShowDialog();
                FormEnq.Dispose();
                kbdStatusLabel1.AlphaModeOff();
                kbdStatusLabel1.Start();
                BarcodeScanner.GoodRead += BarcodeScanner_GoodRead;
            }
            DoFormState(FormStates.ClearAll);
        }
        /// <summary>
        /// Reached from the button or from F4 in either box; the state reset also follows a
        /// declined delete.
        /// </summary>
        private void btnDeleteFile_Click(object sender, EventArgs e)
        {
            DeleteCurrentUserFile();
            DoFormState(FormStates.ClearAll);
        }
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Return is already handled in KeyDown; marking the carriage-return character as handled
        /// keeps the text box from processing it as well.
        /// </summary>
        private void textBoxBarcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same carriage-return handling as the barcode box.
        /// </summary>
        private void textBoxQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        #region Good read event handler 

        /// <summary>
        /// Shows the raw scan in the barcode box, then looks it up with the scanner's symbology
        /// text, which lets LookupBarcode detect GS1-128 scans by their type and not only by their
        /// length.
        /// </summary>
        public void BarcodeScanner_GoodRead(object sender, GoodReadEventArgs e)
        {
            textBoxBarcode.Text = e.TheScanner.BarcodeDataAsText;
            LookupBarcode(e.TheScanner.BarcodeDataAsText, e.TheScanner.BarcodeTypeAsText);
        }
        #endregion

        /// <summary>
        /// Releases the designer components; the files and the scanner handler are released in the
        /// Closed handler instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the borderless 240 by 320 layout, with a title-bar panel holding the status label
        /// and close button. The cost and sell label pairs, and their grand-total pairs, share the
        /// same positions, so the visibility settings in Load decide which one shows.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxBarcode = new System.Windows.Forms.TextBox();
            this.labelDesc = new System.Windows.Forms.Label();
            this.labelBarcode = new System.Windows.Forms.Label();
            this.labelCost = new System.Windows.Forms.Label();
            this.labelCostLabel = new System.Windows.Forms.Label();
            this.labelSellLabel = new System.Windows.Forms.Label();
            this.labelSell = new System.Windows.Forms.Label();
            this.labelSOHLabel = new System.Windows.Forms.Label();
            this.labelSOH = new System.Windows.Forms.Label();
            this.textBoxQty = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelQty = new System.Windows.Forms.Label();
            this.labelCostGT = new System.Windows.Forms.Label();
            this.labelSellGT = new System.Windows.Forms.Label();
            this.labelSellGTLabel = new System.Windows.Forms.Label();
            this.labelCostGTLabel = new System.Windows.Forms.Label();
            this.BtnEnquiry = new System.Windows.Forms.Button();
            this.btnDeleteFile = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.kbdStatusLabel1 = new KBDStatusLabelLib.KBDStatusLabel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.beeper1 = new datalogic.device.Beeper();
            this.label1 = new System.Windows.Forms.Label();
            this.labelSale = new System.Windows.Forms.Label();
            this.labelSaleText = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxBarcode
            // 
            this.textBoxBarcode.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.textBoxBarcode.Location = new System.Drawing.Point(3, 27);
            this.textBoxBarcode.MaxLength = 60;
            this.textBoxBarcode.Name = "textBoxBarcode";
            this.textBoxBarcode.Size = new System.Drawing.Size(232, 29);
            this.textBoxBarcode.TabIndex = 1;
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
            this.labelDesc.Location = new System.Drawing.Point(3, 111);
            this.labelDesc.Name = "labelDesc";
            this.labelDesc.Size = new System.Drawing.Size(232, 41);
            this.labelDesc.Text = "labelDesc";
            // 
            // labelBarcode
            // 
            this.labelBarcode.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelBarcode.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelBarcode.Location = new System.Drawing.Point(3, 88);
            this.labelBarcode.Name = "labelBarcode";
            this.labelBarcode.Size = new System.Drawing.Size(232, 20);
            this.labelBarcode.Text = "labelBarcode";
            // 
            // labelCost
            // 
            this.labelCost.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelCost.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelCost.Location = new System.Drawing.Point(126, 155);
            this.labelCost.Name = "labelCost";
            this.labelCost.Size = new System.Drawing.Size(109, 20);
            this.labelCost.Text = "labelCost";
            this.labelCost.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelCostLabel
            // 
            this.labelCostLabel.Location = new System.Drawing.Point(57, 155);
            this.labelCostLabel.Name = "labelCostLabel";
            this.labelCostLabel.Size = new System.Drawing.Size(66, 20);
            this.labelCostLabel.Text = "Cost Price";
            this.labelCostLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSellLabel
            // 
            this.labelSellLabel.Location = new System.Drawing.Point(54, 155);
            this.labelSellLabel.Name = "labelSellLabel";
            this.labelSellLabel.Size = new System.Drawing.Size(66, 20);
            this.labelSellLabel.Text = "Sell Price";
            this.labelSellLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSell
            // 
            this.labelSell.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelSell.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelSell.Location = new System.Drawing.Point(126, 155);
            this.labelSell.Name = "labelSell";
            this.labelSell.Size = new System.Drawing.Size(109, 20);
            this.labelSell.Text = "labelSell";
            this.labelSell.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSOHLabel
            // 
            this.labelSOHLabel.Location = new System.Drawing.Point(27, 218);
            this.labelSOHLabel.Name = "labelSOHLabel";
            this.labelSOHLabel.Size = new System.Drawing.Size(96, 20);
            this.labelSOHLabel.Text = "Stock on Hand";
            this.labelSOHLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSOH
            // 
            this.labelSOH.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelSOH.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelSOH.Location = new System.Drawing.Point(126, 217);
            this.labelSOH.Name = "labelSOH";
            this.labelSOH.Size = new System.Drawing.Size(109, 20);
            this.labelSOH.Text = "labelSOH";
            this.labelSOH.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxQty
            // 
            this.textBoxQty.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.textBoxQty.Location = new System.Drawing.Point(126, 57);
            this.textBoxQty.MaxLength = 11;
            this.textBoxQty.Name = "textBoxQty";
            this.textBoxQty.Size = new System.Drawing.Size(109, 29);
            this.textBoxQty.TabIndex = 2;
            this.textBoxQty.Text = "textBoxQty";
            this.textBoxQty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxQty_KeyDown);
            this.textBoxQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxQty_KeyPress);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(57, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 20);
            this.label4.Text = "Quantity";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(27, 241);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(96, 20);
            this.label5.Text = "Qty Entered";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelQty
            // 
            this.labelQty.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelQty.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelQty.Location = new System.Drawing.Point(126, 239);
            this.labelQty.Name = "labelQty";
            this.labelQty.Size = new System.Drawing.Size(109, 20);
            this.labelQty.Text = "labelQty";
            this.labelQty.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelCostGT
            // 
            this.labelCostGT.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelCostGT.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelCostGT.Location = new System.Drawing.Point(126, 261);
            this.labelCostGT.Name = "labelCostGT";
            this.labelCostGT.Size = new System.Drawing.Size(109, 20);
            this.labelCostGT.Text = "labelCostGT";
            this.labelCostGT.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSellGT
            // 
            this.labelSellGT.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelSellGT.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelSellGT.Location = new System.Drawing.Point(126, 261);
            this.labelSellGT.Name = "labelSellGT";
            this.labelSellGT.Size = new System.Drawing.Size(109, 20);
            this.labelSellGT.Text = "labelSellGT";
            this.labelSellGT.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSellGTLabel
            // 
            this.labelSellGTLabel.Location = new System.Drawing.Point(57, 263);
            this.labelSellGTLabel.Name = "labelSellGTLabel";
            this.labelSellGTLabel.Size = new System.Drawing.Size(66, 20);
            this.labelSellGTLabel.Text = "Sell GT";
            this.labelSellGTLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelCostGTLabel
            // 
            this.labelCostGTLabel.Location = new System.Drawing.Point(57, 263);
            this.labelCostGTLabel.Name = "labelCostGTLabel";
            this.labelCostGTLabel.Size = new System.Drawing.Size(66, 20);
            this.labelCostGTLabel.Text = "Cost GT";
            this.labelCostGTLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // BtnEnquiry
            // 
            this.BtnEnquiry.Location = new System.Drawing.Point(3, 284);
            this.BtnEnquiry.Name = "BtnEnquiry";
            this.BtnEnquiry.Size = new System.Drawing.Size(109, 32);
            this.BtnEnquiry.TabIndex = 17;
            this.BtnEnquiry.Text = "F1  Enquiry";
            this.BtnEnquiry.Click += new System.EventHandler(this.BtnEnquiry_Click);
            // 
            // btnDeleteFile
            // 
            this.btnDeleteFile.Location = new System.Drawing.Point(125, 284);
            this.btnDeleteFile.Name = "btnDeleteFile";
            this.btnDeleteFile.Size = new System.Drawing.Size(109, 32);
            this.btnDeleteFile.TabIndex = 18;
            this.btnDeleteFile.Text = "F4  Delete All";
            this.btnDeleteFile.Click += new System.EventHandler(this.btnDeleteFile_Click);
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
            this.kbdStatusLabel1.TerminalType = default(KBDStatusLabelLib.TerminalTypes);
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
            this.labelTitle.Text = "labelTitle";
            // 
            // beeper1
            // 
            this.beeper1.Frequency = 440;
            this.beeper1.Time = 1000;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(54, 177);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 20);
            this.label1.Text = "Sale Price";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSale
            // 
            this.labelSale.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelSale.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelSale.Location = new System.Drawing.Point(126, 177);
            this.labelSale.Name = "labelSale";
            this.labelSale.Size = new System.Drawing.Size(109, 20);
            this.labelSale.Text = "labelSale";
            this.labelSale.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSaleText
            // 
            this.labelSaleText.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelSaleText.Location = new System.Drawing.Point(3, 199);
            this.labelSaleText.Name = "labelSaleText";
            this.labelSaleText.Size = new System.Drawing.Size(232, 16);
            this.labelSaleText.Text = "labelSaleText";
            this.labelSaleText.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // FormStocktake
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.labelSaleText);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelSale);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnDeleteFile);
            this.Controls.Add(this.BtnEnquiry);
            this.Controls.Add(this.labelSellGTLabel);
            this.Controls.Add(this.labelSellGT);
            this.Controls.Add(this.labelCostGT);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.labelQty);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxQty);
            this.Controls.Add(this.labelSOHLabel);
            this.Controls.Add(this.labelSOH);
            this.Controls.Add(this.labelSellLabel);
            this.Controls.Add(this.labelSell);
            this.Controls.Add(this.labelCostLabel);
            this.Controls.Add(this.labelCost);
            this.Controls.Add(this.labelBarcode);
            this.Controls.Add(this.labelDesc);
            this.Controls.Add(this.textBoxBarcode);
            this.Controls.Add(this.labelCostGTLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormStocktake";
            this.Load += new System.EventHandler(this.FormStocktake_Load);
            this.Closed += new System.EventHandler(this.FormStocktake_Closed);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
