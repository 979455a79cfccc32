/*
 * Lets the user set the terminal clock. Both pickers start at Device.Now, and OK writes the
 * combined value through the overridden DoEnter before FormDialog closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BLCommon
{
    /// <summary>
    /// Shows the terminal's date and time for editing. OK sets the terminal's clock, Esc leaves it.
    /// </summary>
    public class FormDateTime : FormDialog
    {
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.DateTimePicker dateTimePickerDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerTime;

        private void InitializeComponent()
        {
            this.labelDate = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.dateTimePickerDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerTime = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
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
            // FormDateTime
            // 
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.dateTimePickerDate);
            this.Controls.Add(this.labelTime);
            this.Controls.Add(this.dateTimePickerTime);
            this.Name = "FormDateTime";
            this.ResumeLayout(false);
        }

        public FormDateTime()
            : base("Date and Time", "Esc - Cancel", DialogResult.Cancel, "Ent - OK", DialogResult.OK)
        {
            InitializeComponent();
            dateTimePickerDate.Value = datalogic.device.Device.Now;
            dateTimePickerTime.Value = datalogic.device.Device.Now;
        }

        protected override void DoEnter()
        {
            // The value is the date part of the date picker plus the time of day of the time
            // picker, so a chosen day at 00:00 plus 14:30 gives that day at 14:30.
            datalogic.device.Device.SetDateTime(dateTimePickerDate.Value.Date + dateTimePickerTime.Value.TimeOfDay);
            base.DoEnter();
        }
    }
}
