/*
 * A yes/no prompt: FormDialog maps Enter to Yes and Esc to No, and the constructor only adds a
 * centred bold label holding the message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BLCommon
{
    /// <summary>
    /// Shows a question with Yes and No. Enter gives Yes, Esc gives No.
    /// </summary>
    public class FormQuestion : FormDialog
    {
        private System.Windows.Forms.Label labelMessage;

        public FormQuestion(string Message)
            : base("Question", "Esc - No", DialogResult.No, "Ent - Yes", DialogResult.Yes)
        {
            // The label is built after the base constructor has laid out the title bar and
            // buttons. Its 250-pixel height ends at 280, just above the buttons at 285.
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelMessage.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelMessage.Location = new System.Drawing.Point(4, 30);
            this.labelMessage.Size = new System.Drawing.Size(232, 250);
            this.labelMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.labelMessage.Text = Message;
            this.Controls.Add(this.labelMessage);
        }
    }
}
