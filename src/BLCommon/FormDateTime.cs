using System;
using System.Drawing;
using System.Windows.Forms;

namespace BLCommon
{
    /// <summary>
    /// Shows the terminal's date and time for editing. OK sets the terminal's clock, Esc leaves it.
    /// </summary>
    public class FormDateTime : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.DateTimePicker dateTimePickerDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerTime;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button BtnOk;

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelDate = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.dateTimePickerDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerTime = new System.Windows.Forms.DateTimePicker();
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
            this.labelTitle.Text = "Date and Time";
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
            // labelDate
            // 
            this.labelDate.Location = new System.Drawing.Point(4, 40);
            this.labelDate.Size = new System.Drawing.Size(232, 20);
            this.labelDate.Text = "Date";
            // 
            // dateTimePickerDate
            // 
            this.dateTimePickerDate.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.dateTimePickerDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerDate.Location = new System.Drawing.Point(4, 62);
            this.dateTimePickerDate.Size = new System.Drawing.Size(232, 29);
            this.dateTimePickerDate.TabIndex = 0;
            // 
            // labelTime
            // 
            this.labelTime.Location = new System.Drawing.Point(4, 110);
            this.labelTime.Size = new System.Drawing.Size(232, 20);
            this.labelTime.Text = "Time";
            // 
            // dateTimePickerTime
            // 
            this.dateTimePickerTime.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.dateTimePickerTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerTime.ShowUpDown = true;
            this.dateTimePickerTime.Location = new System.Drawing.Point(4, 132);
            this.dateTimePickerTime.Size = new System.Drawing.Size(232, 29);
            this.dateTimePickerTime.TabIndex = 1;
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
            // FormDateTime
            // 
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.dateTimePickerDate);
            this.Controls.Add(this.labelTime);
            this.Controls.Add(this.dateTimePickerTime);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FormDateTime";
            this.Text = "Date and Time";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormDateTime_KeyDown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public FormDateTime()
        {
            InitializeComponent();
            dateTimePickerDate.Value = datalogic.device.Device.Now;
            dateTimePickerTime.Value = datalogic.device.Device.Now;
        }

        private void DoOK()
        {
            datalogic.device.Device.SetDateTime(dateTimePickerDate.Value.Date + dateTimePickerTime.Value.TimeOfDay);
            DialogResult = DialogResult.OK;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            DoOK();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void FormDateTime_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                DialogResult = DialogResult.Cancel;
            else if (e.KeyCode == Keys.Enter)
                DoOK();
        }
    }
}
