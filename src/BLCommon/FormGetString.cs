using System;
using System.Drawing;
using System.Windows.Forms;

namespace BLCommon
{
    /// <summary>
    /// Asks for one line of text, typed or scanned. Enter gives OK, Esc gives Cancel. The same
    /// instance may be shown again; each showing starts with an empty box.
    /// </summary>
    public class FormGetString : FormDialog
    {
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.TextBox textBoxString;

        BLLaserScanner BarcodeScanner;

        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.textBoxString = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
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
            this.textBoxString.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxString_KeyPress);
            // 
            // FormGetString
            // 
            this.Controls.Add(this.textBoxString);
            this.Controls.Add(this.labelMessage);
            this.Name = "FormGetString";
            this.ActiveControl = this.textBoxString;
            this.VisibleChanged += new System.EventHandler(this.FormGetString_VisibleChanged);
            this.ResumeLayout(false);
        }

        public FormGetString(BLLaserScanner TheScanner)
            : base("", "Esc - Cancel", DialogResult.Cancel, "Ent - OK", DialogResult.OK)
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

        /// <summary>
        /// The laser is armed only while the box has focus, as in the capture screen.
        /// </summary>
        private void textBoxString_GotFocus(object sender, EventArgs e)
        {
            BarcodeScanner.Enable();
        }

        private void textBoxString_LostFocus(object sender, EventArgs e)
        {
            BarcodeScanner.Disable();
        }

        /// <summary>
        /// Marking Enter as handled stops the text box from also processing the carriage return.
        /// </summary>
        private void textBoxString_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                e.Handled = true;
        }
    }
}
