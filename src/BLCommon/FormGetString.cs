using System;
using System.Drawing;
using System.Windows.Forms;

namespace BLCommon
{
    /// <summary>
    /// Asks for one line of text, typed or scanned. Enter gives OK, Esc gives Cancel. The same
    /// instance may be shown again; each showing starts with an empty box.
    /// </summary>
    public class FormGetString : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.TextBox textBoxString;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button BtnOk;

        BLLaserScanner BarcodeScanner;

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelMessage = new System.Windows.Forms.Label();
            this.textBoxString = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.BtnOk = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Highlight;
            this.panel1.Controls.Add(this.buttonClose);
            this.panel1.Controls.Add(this.labelTitle);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Size = new System.Drawing.Size(240, 24);
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.labelTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelTitle.Location = new System.Drawing.Point(4, 4);
            this.labelTitle.Size = new System.Drawing.Size(201, 16);
            // 
            // buttonClose
            // 
            this.buttonClose.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.buttonClose.Location = new System.Drawing.Point(219, 2);
            this.buttonClose.Size = new System.Drawing.Size(21, 20);
            this.buttonClose.TabStop = false;
            this.buttonClose.Text = "X";
            this.buttonClose.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // labelMessage
            // 
            this.labelMessage.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.labelMessage.Location = new System.Drawing.Point(4, 30);
            this.labelMessage.Size = new System.Drawing.Size(232, 170);
            // 
            // textBoxString
            // 
            this.textBoxString.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.textBoxString.Location = new System.Drawing.Point(4, 210);
            this.textBoxString.MaxLength = 20;
            this.textBoxString.Size = new System.Drawing.Size(232, 29);
            this.textBoxString.TabIndex = 0;
            this.textBoxString.GotFocus += new System.EventHandler(this.textBoxString_GotFocus);
            this.textBoxString.LostFocus += new System.EventHandler(this.textBoxString_LostFocus);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Location = new System.Drawing.Point(3, 285);
            this.btnCancel.Size = new System.Drawing.Size(109, 32);
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Esc - Cancel";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // BtnOk
            // 
            this.BtnOk.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.BtnOk.Location = new System.Drawing.Point(128, 285);
            this.BtnOk.Size = new System.Drawing.Size(109, 32);
            this.BtnOk.TabStop = false;
            this.BtnOk.Text = "Ent - OK";
            this.BtnOk.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // FormGetString
            // 
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxString);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FormGetString";
            this.VisibleChanged += new System.EventHandler(this.FormGetString_VisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormGetString_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormGetString_KeyPress);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public FormGetString(BLLaserScanner TheScanner)
        {
            InitializeComponent();
            BarcodeScanner = TheScanner;
        }

        public string Title
        {
            get { return labelTitle.Text; }
            set { labelTitle.Text = value; Text = value; }
        }

        public string Message
        {
            get { return labelMessage.Text; }
            set { labelMessage.Text = value; }
        }

        public string TheString
        {
            get { return textBoxString.Text; }
        }

        /// <summary>
        /// Each showing starts empty and listens to the scanner; hiding stops listening, since the
        /// scanner belongs to the caller.
        /// </summary>
        private void FormGetString_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                textBoxString.Text = "";
                BarcodeScanner.GoodRead += BarcodeScanner_GoodRead;
                textBoxString.Focus();
            }
            else
            {
                BarcodeScanner.GoodRead -= BarcodeScanner_GoodRead;
                BarcodeScanner.Disable();
            }
        }

        private void BarcodeScanner_GoodRead(object sender, GoodReadEventArgs e)
        {
            textBoxString.Text = e.TheScanner.BarcodeDataAsText;
            textBoxString.SelectionStart = textBoxString.Text.Length;
        }

        private void textBoxString_GotFocus(object sender, EventArgs e)
        {
            BarcodeScanner.Enable();
        }

        private void textBoxString_LostFocus(object sender, EventArgs e)
        {
            BarcodeScanner.Disable();
        }

        private void DoOK()
        {
            DialogResult = DialogResult.OK;
        }

        private void DoCancel()
        {
            DialogResult = DialogResult.Cancel;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            DoOK();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DoCancel();
        }

        private void FormGetString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                DoCancel();
            else if (e.KeyCode == Keys.Enter)
                DoOK();
        }

        /// <summary>
        /// Marking Enter as handled stops the text box from also processing the carriage return.
        /// </summary>
        private void FormGetString_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                e.Handled = true;
        }
    }
}
