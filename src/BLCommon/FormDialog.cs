/*
 * Base for the modal dialogs. The constructor sets the title and both button captions and stores
 * the result each side returns. Every path (the two buttons, the X, and the Esc or Enter keys)
 * ends in DoEsc or DoEnter, which set DialogResult so that ShowDialog returns it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BLCommon
{
    /// <summary>
    /// Base of the small dialogs, in the style of FormOptions: a 240x320 screen with a blue title
    /// bar and X, an Esc button on the left and an Enter button on the right. KeyPreview is on,
    /// so Esc and Enter work whichever control has focus.
    /// </summary>
    public class FormDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button buttonClose;
        internal System.Windows.Forms.Button btnEsc;
        internal System.Windows.Forms.Button BtnEnter;

        /// <summary>
        /// Results handed back by DoEsc and DoEnter, fixed by the constructor.
        /// </summary>
        DialogResult EscResult;
        DialogResult EnterResult;

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.btnEsc = new System.Windows.Forms.Button();
            this.BtnEnter = new System.Windows.Forms.Button();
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
            this.buttonClose.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // btnEsc
            // 
            this.btnEsc.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnEsc.Location = new System.Drawing.Point(3, 285);
            this.btnEsc.Size = new System.Drawing.Size(109, 32);
            this.btnEsc.TabStop = false;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // BtnEnter
            // 
            this.BtnEnter.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.BtnEnter.Location = new System.Drawing.Point(128, 285);
            this.BtnEnter.Size = new System.Drawing.Size(109, 32);
            this.BtnEnter.TabStop = false;
            this.BtnEnter.Click += new System.EventHandler(this.BtnEnter_Click);
            // 
            // FormDialog
            // 
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.btnEsc);
            this.Controls.Add(this.BtnEnter);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormDialog_KeyDown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected FormDialog(string Title, string EscText, DialogResult EscResult, string EnterText, DialogResult EnterResult)
        {
            InitializeComponent();
            labelTitle.Text = Title;
            Text = Title;
            btnEsc.Text = EscText;
            BtnEnter.Text = EnterText;
            this.EscResult = EscResult;
            this.EnterResult = EnterResult;
        }

        /// <summary>
        /// Virtual so a subclass can act before closing; an override that does not call this base
        /// leaves the dialog open.
        /// </summary>
        protected virtual void DoEnter()
        {
            DialogResult = EnterResult;
        }

        private void DoEsc()
        {
            DialogResult = EscResult;
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            DoEsc();
        }

        private void BtnEnter_Click(object sender, EventArgs e)
        {
            DoEnter();
        }

        private void FormDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // Because KeyPreview is on, Enter reaches here even while a text box has focus.
            if (e.KeyCode == Keys.Escape)
                DoEsc();
            else if (e.KeyCode == Keys.Enter)
                DoEnter();
        }
    }
}
