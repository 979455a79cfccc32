/*
 * Shows the transaction menu (Sale, Work Order, Quote) and opens the matching FormStocktake when
 * the user clicks a button, presses Enter on a focused one, or types its digit. Each route ends in
 * a DoMenuItem method. That method first runs CheckDate, then pauses the keyboard status label and
 * shows the child form modally with a function code, title and colour. After disposing the child
 * it restarts the label with alpha mode off. Load starts the label and Closed stops it, so every
 * Stop inside the form is matched by a later Start.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using datalogic.device;

namespace SolreNo
{
	/// <summary>
	/// Summary description for FormMenuTransaction.
	/// </summary>
	public class FormMenuTransaction : System.Windows.Forms.Form
	{
		/// <summary>
		/// Scanner received by the constructor; the shown code only passes it on to each
		/// FormStocktake.
		/// </summary>
		BLLaserScanner BarcodeScanner;
		#region Designer
		private System.Windows.Forms.Button btnMenuItem1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Button btnMenuItem2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnMenuItem3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnMenuItem4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnMenuItem5;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Button buttonClose;
		private KBDStatusLabelLib.KBDStatusLabel kbdStatusLabel1;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
            this.btnMenuItem1 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.kbdStatusLabel1 = new KBDStatusLabelLib.KBDStatusLabel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.btnMenuItem2 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnMenuItem3 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.btnMenuItem4 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.btnMenuItem5 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnMenuItem1
            // 
            this.btnMenuItem1.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.btnMenuItem1.Location = new System.Drawing.Point(39, 39);
            this.btnMenuItem1.Name = "btnMenuItem1";
            this.btnMenuItem1.Size = new System.Drawing.Size(188, 44);
            this.btnMenuItem1.TabIndex = 0;
            this.btnMenuItem1.Text = "Sale";
            this.btnMenuItem1.Click += new System.EventHandler(this.btnMenuItem_Click);
            this.btnMenuItem1.GotFocus += new System.EventHandler(this.btnMenuItem_GotFocus);
            this.btnMenuItem1.LostFocus += new System.EventHandler(this.btnMenuItem_LostFocus);
            this.btnMenuItem1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnMenuItem_KeyDown);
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
            this.kbdStatusLabel1.TerminalType = KBDStatusLabelLib.TerminalTypes.INTERMEC2;
            this.kbdStatusLabel1.Text = " xxx";
            this.kbdStatusLabel1.TimerIntervalMS = 300;
            // 
            // buttonClose
            // 
            this.buttonClose.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.buttonClose.Location = new System.Drawing.Point(217, 2);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(21, 20);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.TabStop = false;
            this.buttonClose.Text = "X";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.labelTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelTitle.Location = new System.Drawing.Point(4, 4);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(148, 16);
            this.labelTitle.Text = "Transaction Menu";
            // 
            // btnMenuItem2
            // 
            this.btnMenuItem2.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.btnMenuItem2.Location = new System.Drawing.Point(39, 89);
            this.btnMenuItem2.Name = "btnMenuItem2";
            this.btnMenuItem2.Size = new System.Drawing.Size(188, 44);
            this.btnMenuItem2.TabIndex = 1;
            this.btnMenuItem2.Text = "Work Order";
            this.btnMenuItem2.Click += new System.EventHandler(this.btnMenuItem_Click);
            this.btnMenuItem2.GotFocus += new System.EventHandler(this.btnMenuItem_GotFocus);
            this.btnMenuItem2.LostFocus += new System.EventHandler(this.btnMenuItem_LostFocus);
            this.btnMenuItem2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnMenuItem_KeyDown);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(18, 97);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 28);
            this.label2.Text = "2";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(18, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 28);
            this.label1.Text = "1";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(18, 147);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 28);
            this.label3.Text = "3";
            // 
            // btnMenuItem3
            // 
            this.btnMenuItem3.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.btnMenuItem3.Location = new System.Drawing.Point(39, 139);
            this.btnMenuItem3.Name = "btnMenuItem3";
            this.btnMenuItem3.Size = new System.Drawing.Size(188, 44);
            this.btnMenuItem3.TabIndex = 4;
            this.btnMenuItem3.Text = "Quote";
            this.btnMenuItem3.Click += new System.EventHandler(this.btnMenuItem_Click);
            this.btnMenuItem3.GotFocus += new System.EventHandler(this.btnMenuItem_GotFocus);
            this.btnMenuItem3.LostFocus += new System.EventHandler(this.btnMenuItem_LostFocus);
            this.btnMenuItem3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnMenuItem_KeyDown);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(18, 197);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 28);
            this.label4.Text = "4";
            this.label4.Visible = false;
            // 
            // btnMenuItem4
            // 
            this.btnMenuItem4.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.btnMenuItem4.Location = new System.Drawing.Point(39, 189);
            this.btnMenuItem4.Name = "btnMenuItem4";
            this.btnMenuItem4.Size = new System.Drawing.Size(188, 44);
            this.btnMenuItem4.TabIndex = 7;
            this.btnMenuItem4.Text = "MenuItem4";
            this.btnMenuItem4.Visible = false;
            this.btnMenuItem4.Click += new System.EventHandler(this.btnMenuItem_Click);
            this.btnMenuItem4.GotFocus += new System.EventHandler(this.btnMenuItem_GotFocus);
            this.btnMenuItem4.LostFocus += new System.EventHandler(this.btnMenuItem_LostFocus);
            this.btnMenuItem4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnMenuItem_KeyDown);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(18, 247);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 28);
            this.label5.Text = "5";
            this.label5.Visible = false;
            // 
            // btnMenuItem5
            // 
            this.btnMenuItem5.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.btnMenuItem5.Location = new System.Drawing.Point(39, 239);
            this.btnMenuItem5.Name = "btnMenuItem5";
            this.btnMenuItem5.Size = new System.Drawing.Size(188, 44);
            this.btnMenuItem5.TabIndex = 10;
            this.btnMenuItem5.Text = "MenuItem5";
            this.btnMenuItem5.Visible = false;
            this.btnMenuItem5.Click += new System.EventHandler(this.btnMenuItem_Click);
            this.btnMenuItem5.GotFocus += new System.EventHandler(this.btnMenuItem_GotFocus);
            this.btnMenuItem5.LostFocus += new System.EventHandler(this.btnMenuItem_LostFocus);
            this.btnMenuItem5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnMenuItem_KeyDown);
            // 
            // FormMenuTransaction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnMenuItem5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnMenuItem4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnMenuItem3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnMenuItem2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnMenuItem1);
            this.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMenuTransaction";
            this.Load += new System.EventHandler(this.FormMenu_Load);
            this.Closed += new System.EventHandler(this.FormMenu_Closed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormMenu_KeyPress);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMenu_KeyDown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion

		public FormMenuTransaction(BLLaserScanner TheScanner)
		{
			InitializeComponent();
			BarcodeScanner = TheScanner;
		}


		#region core
		/// <summary>
		/// Keeps looping until the clock reads 2010 or later, so the user cannot go on without
		/// setting it. Each pass pauses the status label around the date/time dialog, the same way
		/// a menu item does.
		/// </summary>
		private void CheckDate()
		{
			while(DateTime.Now.Year < 2010)
			{
				MessageBox.Show("The System Clock is Incorrect. Press ENTER to correct it", "Warning", 
  MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				kbdStatusLabel1.Stop();
				BLCommon.FormDateTime f = new BLCommon.FormDateTime();
				f.ShowDialog();
				f.Dispose();
				kbdStatusLabel1.AlphaModeOff();
				kbdStatusLabel1.Start();
			}
		}

		private void DoMenuItem1()
		{
			CheckDate();
			// The label is stopped while the modal child owns the screen and restarted afterwards,
			// with alpha mode off as in FormMenu_Load.
			kbdStatusLabel1.Stop();
			FormStocktake f = new FormStocktake(Defines.Func.Sale, BarcodeScanner, "Sale", System.Drawing.Color.PaleGoldenrod);
			f.ShowDialog();
			f.Dispose();
			kbdStatusLabel1.AlphaModeOff();
			kbdStatusLabel1.Start();
		}

		private void DoMenuItem2()
		{
			CheckDate();
			kbdStatusLabel1.Stop();
			FormStocktake f = new FormStocktake(Defines.Func.WorkOrder, BarcodeScanner, "WorkOrder", System.Drawing.Color.Tan);
			f.ShowDialog();
			f.Dispose();
			kbdStatusLabel1.AlphaModeOff();
			kbdStatusLabel1.Start();
		}


		private void DoMenuItem3()
		{
			CheckDate();
			kbdStatusLabel1.Stop();
			FormStocktake f = new FormStocktake(Defines.Func.Quote, BarcodeScanner, "Quote", System.Drawing.Color.CadetBlue);
			f.ShowDialog();
			f.Dispose();
			kbdStatusLabel1.AlphaModeOff();
			kbdStatusLabel1.Start();
		}


		/// <summary>
		/// Items 4 and 5 only cycle the status label. Their buttons start hidden, and no click or
		/// key handler dispatches to them.
		/// </summary>
		private void DoMenuItem4()
		{
			CheckDate();
			kbdStatusLabel1.Stop();
			kbdStatusLabel1.AlphaModeOff();
			kbdStatusLabel1.Start();
		}

		private void DoMenuItem5()
		{
			CheckDate();
			kbdStatusLabel1.Stop();
			kbdStatusLabel1.AlphaModeOff();
			kbdStatusLabel1.Start();
		}

		#endregion

		/// <summary>
		/// Dispatch is by sender identity, so hidden buttons 4 and 5 fall through and do nothing.
		/// </summary>
		private void btnMenuItem_Click(object sender, System.EventArgs e)
		{
			if(sender == btnMenuItem1)
			{
				DoMenuItem1();
			}
			else if(sender == btnMenuItem2)
			{
				DoMenuItem2();
			}
			else if(sender == btnMenuItem3)
			{
				DoMenuItem3();
			}
		}

		/// <summary>
		/// Only Enter acts here. With KeyPreview on, the form's KeyDown also sees the key, but it
		/// reacts only to Escape.
		/// </summary>
		private void btnMenuItem_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				if(sender == btnMenuItem1)
				{
					DoMenuItem1();
				}
				else if(sender == btnMenuItem2)
				{
					DoMenuItem2();
				}
				else if(sender == btnMenuItem3)
				{
					DoMenuItem3();
				}
			}
		}

		private void FormMenu_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == '1')
			{
				// Focusing first fires GotFocus, which turns the button blue. DoEvents lets that
				// repaint show before the modal form blocks the thread.
				btnMenuItem1.Focus();
				Application.DoEvents();
				DoMenuItem1();
			}
			else if(e.KeyChar == '2')
			{
				btnMenuItem2.Focus();
				Application.DoEvents();
				DoMenuItem2();
			}
			else if(e.KeyChar == '3')
			{
				btnMenuItem3.Focus();
				Application.DoEvents();
				DoMenuItem3();
			}
		}

		private void FormMenu_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Escape)
			{
				// Escape closes the menu from any control, because KeyPreview routes keys to the
				// form first.
				Close();
			}
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Blue text marks the button that has focus; LostFocus restores the system text colour.
		/// </summary>
		private void btnMenuItem_GotFocus(object sender, System.EventArgs e)
		{
			((Button)sender).ForeColor = Color.Blue;
		}

		private void btnMenuItem_LostFocus(object sender, System.EventArgs e)
		{
			((Button)sender).ForeColor = SystemColors.ControlText;
		}

		/// <summary>
		/// Starts the status label that polls every 300 ms, as set in the designer.
		/// </summary>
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
