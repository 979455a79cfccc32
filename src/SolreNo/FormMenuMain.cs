/*
 * Main menu of the program. It holds the one scanner, passes it to each child screen and runs each
 * child modally through ShowChild. An item is reached by a button click, Enter on a button or a
 * digit key. Esc or the X opens a password prompt, and the form closes only if that prompt returns
 * OK with the exit password. The status label's timer runs only while this menu is in front.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolreNo
{
	/// <summary>
	/// Main menu: 1 Inventory, 2 Transactions, 3 Options. Leaving it asks for the exit password.
	/// </summary>
	public class FormMenuMain : System.Windows.Forms.Form
	{
		BLLaserScanner BarcodeScanner;              // The only instance, created at the start

		#region Designer
		private System.Windows.Forms.Button btnMenuItem1;
		private System.Windows.Forms.Button btnMenuItem2;
		private System.Windows.Forms.Button btnMenuItem3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Button buttonClose;
		private KBDStatusLabelLib.KBDStatusLabel kbdStatusLabel1;

		private void InitializeComponent()
		{
			this.btnMenuItem1 = new System.Windows.Forms.Button();
			this.btnMenuItem2 = new System.Windows.Forms.Button();
			this.btnMenuItem3 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.kbdStatusLabel1 = new KBDStatusLabelLib.KBDStatusLabel();
			this.buttonClose = new System.Windows.Forms.Button();
			this.labelTitle = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			this.btnMenuItem1.Text = "Inventory";
			this.btnMenuItem1.Location = new System.Drawing.Point(39, 39);
			this.btnMenuItem1.TabIndex = 0;
			this.btnMenuItem2.Text = "Transactions";
			this.btnMenuItem2.Location = new System.Drawing.Point(39, 89);
			this.btnMenuItem2.TabIndex = 1;
			this.btnMenuItem3.Text = "Options";
			this.btnMenuItem3.Location = new System.Drawing.Point(39, 139);
			this.btnMenuItem3.TabIndex = 2;
			foreach (Button b in new Button[] { btnMenuItem1, btnMenuItem2, btnMenuItem3 })
			{
				b.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
				b.Size = new System.Drawing.Size(188, 44);
				b.Click += new System.EventHandler(this.btnMenuItem_Click);
				b.GotFocus += new System.EventHandler(this.btnMenuItem_GotFocus);
				b.LostFocus += new System.EventHandler(this.btnMenuItem_LostFocus);
				b.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnMenuItem_KeyDown);
			}
			this.label1.Text = "1";
			this.label1.Location = new System.Drawing.Point(18, 47);
			this.label2.Text = "2";
			this.label2.Location = new System.Drawing.Point(18, 97);
			this.label3.Text = "3";
			this.label3.Location = new System.Drawing.Point(18, 147);
			foreach (Label l in new Label[] { label1, label2, label3 })
			{
				l.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
				l.Size = new System.Drawing.Size(17, 28);
			}
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Highlight;
			this.panel1.Controls.Add(this.kbdStatusLabel1);
			this.panel1.Controls.Add(this.buttonClose);
			this.panel1.Controls.Add(this.labelTitle);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Size = new System.Drawing.Size(240, 24);
			// 
			// kbdStatusLabel1
			// 
			this.kbdStatusLabel1.BackColor = System.Drawing.Color.White;
			this.kbdStatusLabel1.Location = new System.Drawing.Point(179, 3);
			this.kbdStatusLabel1.Size = new System.Drawing.Size(36, 17);
			this.kbdStatusLabel1.TerminalType = KBDStatusLabelLib.TerminalTypes.INTERMEC2;
			this.kbdStatusLabel1.Text = " xxx";
			this.kbdStatusLabel1.TimerIntervalMS = 300;
			// 
			// buttonClose
			// 
			this.buttonClose.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.buttonClose.Location = new System.Drawing.Point(217, 2);
			this.buttonClose.Size = new System.Drawing.Size(21, 20);
			this.buttonClose.TabStop = false;
			this.buttonClose.Text = "X";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
			this.labelTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.labelTitle.Location = new System.Drawing.Point(4, 4);
			this.labelTitle.Size = new System.Drawing.Size(172, 16);
			this.labelTitle.Text = Defines.AppName + " " + Defines.AppVer;
			// 
			// FormMenuMain
			// 
			this.BackColor = System.Drawing.Color.DarkGray;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btnMenuItem3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnMenuItem2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btnMenuItem1);
			this.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "FormMenuMain";
			this.Text = Defines.ApplicationName;
			this.Load += new System.EventHandler(this.FormMenu_Load);
			this.Closed += new System.EventHandler(this.FormMenu_Closed);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormMenu_KeyPress);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMenu_KeyDown);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		public FormMenuMain(BLLaserScanner TheScanner)
		{
			InitializeComponent();
			BarcodeScanner = TheScanner;
		}

		/// <summary>
		/// Runs one child screen with the status label's timer stopped, as the other menus do.
		/// </summary>
		private void ShowChild(Form f)
		{
			// The label's timer stays off while the child is modal. On return, numeric mode is
			// forced and the label is repainted before the timer restarts.
			kbdStatusLabel1.Stop();
			f.ShowDialog();
			f.Dispose();
			kbdStatusLabel1.AlphaModeOff();
			kbdStatusLabel1.Start();
		}

		private void DoMenuItem(int Item)
		{
			// Any other number does nothing.
			if (Item == 1)
				ShowChild(new FormMenuInventory(BarcodeScanner));
			else if (Item == 2)
				ShowChild(new FormMenuTransaction(BarcodeScanner));
			else if (Item == 3)
				ShowChild(new BLCommon.FormOptions(Defines.ApplicationName));
		}

		/// <summary>
		/// The menu closes only when the exit password is given.
		/// </summary>
		private void DoExit()
		{
			kbdStatusLabel1.Stop();
			BLCommon.FormGetString f = new BLCommon.FormGetString(BarcodeScanner);
			f.Title = "Exit";
			f.Message = "Enter the password to exit " + Defines.ApplicationName;
			// The && skips the password check when the prompt was not confirmed. Both results are
			// read before Dispose, since TheString reads the form's text box.
			bool Exit = f.ShowDialog() == DialogResult.OK && f.TheString == Defines.ExitPassword;
			bool Cancelled = f.DialogResult == DialogResult.Cancel;
			f.Dispose();
			kbdStatusLabel1.AlphaModeOff();
			kbdStatusLabel1.Start();
			// A wrong password after OK shows an error, while Esc returns to the menu silently.
			if (Exit)
				Close();
			else if (!Cancelled)
				MessageBox.Show("Incorrect Password", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}

		private void btnMenuItem_Click(object sender, System.EventArgs e)
		{
			// Any sender other than the first two buttons counts as item 3.
			DoMenuItem(sender == btnMenuItem1 ? 1 : sender == btnMenuItem2 ? 2 : 3);
		}

		private void btnMenuItem_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				btnMenuItem_Click(sender, e);
		}

		/// <summary>
		/// KeyPreview is on, so digits 1 to 3 arrive here whichever control has focus.
		/// </summary>
		private void FormMenu_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar >= '1' && e.KeyChar <= '3')
			{
				Button[] Buttons = { btnMenuItem1, btnMenuItem2, btnMenuItem3 };
				// The key '2' gives index 1 here and item 2 below. DoEvents lets the focus change,
				// and so the blue caption, paint before the child screen opens.
				Buttons[e.KeyChar - '1'].Focus();
				Application.DoEvents();
				DoMenuItem(e.KeyChar - '0');
			}
		}

		private void FormMenu_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
				DoExit();
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			DoExit();
		}

		private void btnMenuItem_GotFocus(object sender, System.EventArgs e)
		{
			((Button)sender).ForeColor = Color.Blue;
		}

		private void btnMenuItem_LostFocus(object sender, System.EventArgs e)
		{
			((Button)sender).ForeColor = SystemColors.ControlText;
		}

		private void FormMenu_Load(object sender, System.EventArgs e)
		{
			kbdStatusLabel1.AlphaModeOff();
			kbdStatusLabel1.Start();
		}

		private void FormMenu_Closed(object sender, System.EventArgs e)
		{
			kbdStatusLabel1.Stop();
		}
	}
}
