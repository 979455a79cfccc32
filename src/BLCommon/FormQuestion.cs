using System;
using System.Drawing;
using System.Windows.Forms;

namespace BLCommon
{
    /// <summary>
    /// Shows a question with Yes and No. Enter gives Yes, Esc gives No.
    /// </summary>
    public class FormQuestion : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelMessage;
        internal System.Windows.Forms.Button btnNo;
        internal System.Windows.Forms.Button BtnYes;

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelMessage = new System.Windows.Forms.Label();
            this.btnNo = new System.Windows.Forms.Button();
            this.BtnYes = new System.Windows.Forms.Button();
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
            this.labelTitle.Text = "Question";
            // 
            // buttonClose
            // 
            this.buttonClose.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.buttonClose.Location = new System.Drawing.Point(219, 2);
            this.buttonClose.Size = new System.Drawing.Size(21, 20);
            this.buttonClose.TabStop = false;
            this.buttonClose.Text = "X";
            this.buttonClose.Click += new System.EventHandler(this.BtnNo_Click);
            // 
            // labelMessage
            // 
            this.labelMessage.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelMessage.Location = new System.Drawing.Point(4, 30);
            this.labelMessage.Size = new System.Drawing.Size(232, 250);
            this.labelMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnNo
            // 
            this.btnNo.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnNo.Location = new System.Drawing.Point(3, 285);
            this.btnNo.Size = new System.Drawing.Size(109, 32);
            this.btnNo.TabStop = false;
            this.btnNo.Text = "Esc - No";
            this.btnNo.Click += new System.EventHandler(this.BtnNo_Click);
            // 
            // BtnYes
            // 
            this.BtnYes.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.BtnYes.Location = new System.Drawing.Point(128, 285);
            this.BtnYes.Size = new System.Drawing.Size(109, 32);
            this.BtnYes.TabStop = false;
            this.BtnYes.Text = "Ent - Yes";
            this.BtnYes.Click += new System.EventHandler(this.BtnYes_Click);
            // 
            // FormQuestion
            // 
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.BtnYes);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FormQuestion";
            this.Text = "Question";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormQuestion_KeyDown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public FormQuestion(string Message)
        {
            InitializeComponent();
            labelMessage.Text = Message;
        }

        private void BtnYes_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
        }

        private void BtnNo_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        private void FormQuestion_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                DialogResult = DialogResult.No;
            else if (e.KeyCode == Keys.Enter)
                DialogResult = DialogResult.Yes;
        }
    }
}
