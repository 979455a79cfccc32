/*
 * Shows the inventory menu, where each of seven numbered buttons opens a modal FormStocktake for
 * one Defines.Func value with a matching title and colour. A button can be chosen by tap, by Enter
 * while it has focus, or by its digit key, which the form receives first because KeyPreview is
 * set. Escape or the X button closes the menu. Before every launch, CheckDate holds the user until
 * the clock year is 2010 or later. The keyboard status label runs while the menu shows, is stopped
 * around each child dialog and stops when the form closes, and the scanner from the parent is
 * passed unchanged to every child form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BLCommon;
using KBDStatusLabelLib;

namespace SolreNo
{
    public class FormMenuInventory : System.Windows.Forms.Form
    {
        BLLaserScanner BarcodeScanner;              // The only instance is created in the parent form

        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Label labelTitle;
        private Button buttonClose;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        public Button btnMenuItem7;
        public Button btnMenuItem5;
        public Button btnMenuItem6;
        public Button btnMenuItem4;
        public Button btnMenuItem3;
        public Button btnMenuItem2;
        private Button btnMenuItem1;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private KBDStatusLabel kbdStatusLabel1;

        /// <summary>
        /// The scanner is only stored here and handed to each FormStocktake. This form never
        /// disposes it.
        /// </summary>
        public FormMenuInventory(BLLaserScanner TheScanner)
        {
            InitializeComponent();
            BarcodeScanner = TheScanner;
        }

        /// <summary>
        /// Releases only the designer container; the scanner reference is left to the form that
        /// created it.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnMenuItem7 = new System.Windows.Forms.Button();
            this.btnMenuItem5 = new System.Windows.Forms.Button();
            this.btnMenuItem6 = new System.Windows.Forms.Button();
            this.btnMenuItem4 = new System.Windows.Forms.Button();
            this.btnMenuItem3 = new System.Windows.Forms.Button();
            this.btnMenuItem2 = new System.Windows.Forms.Button();
            this.btnMenuItem1 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.kbdStatusLabel1 = new KBDStatusLabelLib.KBDStatusLabel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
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
            this.labelTitle.Text = "Inventory Menu";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(3, 27);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(233, 20);
            this.label4.Text = "Physical Inventory";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(4, 247);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(233, 20);
            this.label3.Text = "Transfer Out";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(3, 173);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(233, 20);
            this.label2.Text = "Transfer In";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(3, 101);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(233, 20);
            this.label1.Text = "Purchase Order";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnMenuItem7
            // 
            this.btnMenuItem7.BackColor = System.Drawing.Color.Khaki;
            this.btnMenuItem7.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.btnMenuItem7.Location = new System.Drawing.Point(142, 270);
            this.btnMenuItem7.Name = "btnMenuItem7";
            this.btnMenuItem7.Size = new System.Drawing.Size(94, 44);
            this.btnMenuItem7.TabIndex = 26;
            this.btnMenuItem7.Text = "Issue";
            this.btnMenuItem7.Click += new System.EventHandler(this.btnMenuItem_Click);
            this.btnMenuItem7.GotFocus += new System.EventHandler(this.btnMenuItem_GotFocus);
            this.btnMenuItem7.LostFocus += new System.EventHandler(this.btnMenuItem_LostFocus);
            this.btnMenuItem7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnMenuItem_KeyDown);
            // 
            // btnMenuItem5
            // 
            this.btnMenuItem5.BackColor = System.Drawing.Color.PowderBlue;
            this.btnMenuItem5.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.btnMenuItem5.Location = new System.Drawing.Point(142, 196);
            this.btnMenuItem5.Name = "btnMenuItem5";
            this.btnMenuItem5.Size = new System.Drawing.Size(94, 44);
            this.btnMenuItem5.TabIndex = 24;
            this.btnMenuItem5.Text = "Receive";
            this.btnMenuItem5.Click += new System.EventHandler(this.btnMenuItem_Click);
            this.btnMenuItem5.GotFocus += new System.EventHandler(this.btnMenuItem_GotFocus);
            this.btnMenuItem5.LostFocus += new System.EventHandler(this.btnMenuItem_LostFocus);
            this.btnMenuItem5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnMenuItem_KeyDown);
            // 
            // btnMenuItem6
            // 
            this.btnMenuItem6.BackColor = System.Drawing.Color.Gold;
            this.btnMenuItem6.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.btnMenuItem6.Location = new System.Drawing.Point(23, 270);
            this.btnMenuItem6.Name = "btnMenuItem6";
            this.btnMenuItem6.Size = new System.Drawing.Size(94, 44);
            this.btnMenuItem6.TabIndex = 25;
            this.btnMenuItem6.Text = "Create";
            this.btnMenuItem6.Click += new System.EventHandler(this.btnMenuItem_Click);
            this.btnMenuItem6.GotFocus += new System.EventHandler(this.btnMenuItem_GotFocus);
            this.btnMenuItem6.LostFocus += new System.EventHandler(this.btnMenuItem_LostFocus);
            this.btnMenuItem6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnMenuItem_KeyDown);
            // 
            // btnMenuItem4
            // 
            this.btnMenuItem4.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnMenuItem4.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.btnMenuItem4.Location = new System.Drawing.Point(22, 196);
            this.btnMenuItem4.Name = "btnMenuItem4";
            this.btnMenuItem4.Size = new System.Drawing.Size(94, 44);
            this.btnMenuItem4.TabIndex = 23;
            this.btnMenuItem4.Text = "Create";
            this.btnMenuItem4.Click += new System.EventHandler(this.btnMenuItem_Click);
            this.btnMenuItem4.GotFocus += new System.EventHandler(this.btnMenuItem_GotFocus);
            this.btnMenuItem4.LostFocus += new System.EventHandler(this.btnMenuItem_LostFocus);
            this.btnMenuItem4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnMenuItem_KeyDown);
            // 
            // btnMenuItem3
            // 
            this.btnMenuItem3.BackColor = System.Drawing.Color.LightSalmon;
            this.btnMenuItem3.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.btnMenuItem3.Location = new System.Drawing.Point(142, 123);
            this.btnMenuItem3.Name = "btnMenuItem3";
            this.btnMenuItem3.Size = new System.Drawing.Size(94, 44);
            this.btnMenuItem3.TabIndex = 22;
            this.btnMenuItem3.Text = "Receive";
            this.btnMenuItem3.Click += new System.EventHandler(this.btnMenuItem_Click);
            this.btnMenuItem3.GotFocus += new System.EventHandler(this.btnMenuItem_GotFocus);
            this.btnMenuItem3.LostFocus += new System.EventHandler(this.btnMenuItem_LostFocus);
            this.btnMenuItem3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnMenuItem_KeyDown);
            // 
            // btnMenuItem2
            // 
            this.btnMenuItem2.BackColor = System.Drawing.Color.OrangeRed;
            this.btnMenuItem2.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.btnMenuItem2.Location = new System.Drawing.Point(22, 123);
            this.btnMenuItem2.Name = "btnMenuItem2";
            this.btnMenuItem2.Size = new System.Drawing.Size(94, 44);
            this.btnMenuItem2.TabIndex = 21;
            this.btnMenuItem2.Text = "Create";
            this.btnMenuItem2.Click += new System.EventHandler(this.btnMenuItem_Click);
            this.btnMenuItem2.GotFocus += new System.EventHandler(this.btnMenuItem_GotFocus);
            this.btnMenuItem2.LostFocus += new System.EventHandler(this.btnMenuItem_LostFocus);
            this.btnMenuItem2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnMenuItem_KeyDown);
            // 
            // btnMenuItem1
            // 
            this.btnMenuItem1.BackColor = System.Drawing.Color.Bisque;
            this.btnMenuItem1.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.btnMenuItem1.Location = new System.Drawing.Point(22, 50);
            this.btnMenuItem1.Name = "btnMenuItem1";
            this.btnMenuItem1.Size = new System.Drawing.Size(214, 44);
            this.btnMenuItem1.TabIndex = 20;
            this.btnMenuItem1.Text = "Stocktake";
            this.btnMenuItem1.Click += new System.EventHandler(this.btnMenuItem_Click);
            this.btnMenuItem1.GotFocus += new System.EventHandler(this.btnMenuItem_GotFocus);
            this.btnMenuItem1.LostFocus += new System.EventHandler(this.btnMenuItem_LostFocus);
            this.btnMenuItem1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnMenuItem_KeyDown);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(3, 58);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 28);
            this.label5.Text = "1";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.label6.Location = new System.Drawing.Point(3, 131);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 28);
            this.label6.Text = "2";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.label7.Location = new System.Drawing.Point(123, 131);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 28);
            this.label7.Text = "3";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.label8.Location = new System.Drawing.Point(123, 204);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 28);
            this.label8.Text = "5";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.label9.Location = new System.Drawing.Point(3, 204);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 28);
            this.label9.Text = "4";
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.label10.Location = new System.Drawing.Point(124, 278);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 28);
            this.label10.Text = "7";
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.label11.Location = new System.Drawing.Point(4, 278);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(17, 28);
            this.label11.Text = "6";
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
            // FormMenuInventory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnMenuItem7);
            this.Controls.Add(this.btnMenuItem5);
            this.Controls.Add(this.btnMenuItem6);
            this.Controls.Add(this.btnMenuItem4);
            this.Controls.Add(this.btnMenuItem3);
            this.Controls.Add(this.btnMenuItem2);
            this.Controls.Add(this.btnMenuItem1);
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMenuInventory";
            this.Load += new System.EventHandler(this.FormMenu_Load);
            this.Closed += new System.EventHandler(this.FormMenu_Closed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormMenu_KeyPress);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMenu_KeyDown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Repeats until the clock's year is at least 2010, so closing FormDateTime without fixing
        /// the clock brings the warning back. The status label is stopped while the date form is
        /// open, then restarted with alpha mode off, as around every child dialog.
        /// </summary>
        private void CheckDate()
        {
            while (DateTime.Now.Year < 2010)
            {
                MessageBox.Show("The System Clock is Incorrect. Press ENTER to correct it", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                kbdStatusLabel1.Stop();
                FormDateTime frmDateTime = new FormDateTime();
                frmDateTime.ShowDialog();
                frmDateTime.Dispose();
                kbdStatusLabel1.AlphaModeOff();
                kbdStatusLabel1.Start();
            }
        }

        /// <summary>
        /// This is the only item with an extra reminder before its form opens. It otherwise follows
        /// the same order as items 2 to 7: check the clock, stop the status label, show the child
        /// form modally and dispose it once ShowDialog returns, then set the label to alpha mode
        /// off and restart it.
        /// </summary>
        private void DoMenuItem1()
        {
            CheckDate();
            MessageBox.Show("You must have created the stocktake (Physical Inventory) in RMS before counting stock", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

            kbdStatusLabel1.Stop();
            // Each item passes its Func code, the shared scanner, a title, and the same colour as
            // its own button's BackColor (here Bisque, as on btnMenuItem1).
            FormStocktake frmStocktake = new FormStocktake(Defines.Func.PI, BarcodeScanner, "Physical Inventory", Color.Bisque);
            frmStocktake.ShowDialog();
            frmStocktake.Dispose();
            kbdStatusLabel1.AlphaModeOff();
            kbdStatusLabel1.Start();
        }

        private void DoMenuItem2()
        {
            CheckDate();
            kbdStatusLabel1.Stop();
            FormStocktake frmStocktake = new FormStocktake(Defines.Func.POCreate, BarcodeScanner, "Create Purchase Order", Color.OrangeRed);
            frmStocktake.ShowDialog();
            frmStocktake.Dispose();
            kbdStatusLabel1.AlphaModeOff();
            kbdStatusLabel1.Start();
        }
        private void DoMenuItem3()
        {
            CheckDate();
            kbdStatusLabel1.Stop();
            // The title here is "Receive Goods", and LightSalmon matches btnMenuItem3.
            FormStocktake frmStocktake = new FormStocktake(Defines.Func.POReceive, BarcodeScanner, "Receive Goods", Color.LightSalmon);
            frmStocktake.ShowDialog();
            frmStocktake.Dispose();
            kbdStatusLabel1.AlphaModeOff();
            kbdStatusLabel1.Start();
        }

        private void DoMenuItem4()
        {
            CheckDate();
            kbdStatusLabel1.Stop();
            FormStocktake frmStocktake = new FormStocktake(Defines.Func.TICreate, BarcodeScanner, "Create Transfer In", Color.DeepSkyBlue);
            frmStocktake.ShowDialog();
            frmStocktake.Dispose();
            kbdStatusLabel1.AlphaModeOff();
            kbdStatusLabel1.Start();
        }
        private void DoMenuItem5()
        {
            CheckDate();
            kbdStatusLabel1.Stop();
            // TIReceive uses PowderBlue, which matches btnMenuItem5.
            FormStocktake frmStocktake = new FormStocktake(Defines.Func.TIReceive, BarcodeScanner, "Receive Transfer In", Color.PowderBlue);
            frmStocktake.ShowDialog();
            frmStocktake.Dispose();
            kbdStatusLabel1.AlphaModeOff();
            kbdStatusLabel1.Start();
        }

        private void DoMenuItem6()
        {
            CheckDate();
            kbdStatusLabel1.Stop();
            FormStocktake frmStocktake = new FormStocktake(Defines.Func.TOCreate, BarcodeScanner, "Create Transfer Out", Color.Gold);
            frmStocktake.ShowDialog();
            frmStocktake.Dispose();
            kbdStatusLabel1.AlphaModeOff();
            kbdStatusLabel1.Start();
        }

        private void DoMenuItem7()
        {
            CheckDate();
            kbdStatusLabel1.Stop();
            // TOIssue uses Khaki, which matches btnMenuItem7, the last of the seven.
            FormStocktake frmStocktake = new FormStocktake(Defines.Func.TOIssue, BarcodeScanner, "Issue Transfer Out", Color.Khaki);
            frmStocktake.ShowDialog();
            frmStocktake.Dispose();
            kbdStatusLabel1.AlphaModeOff();
            kbdStatusLabel1.Start();
        }

        /// <summary>
        /// One handler serves all seven buttons and dispatches on which button raised the event. A
        /// new button needs a line here, in btnMenuItem_KeyDown and in FormMenu_KeyPress.
        /// </summary>
        private void btnMenuItem_Click(object sender, System.EventArgs e)
        {
            if (sender == btnMenuItem1) { DoMenuItem1(); return; }
            if (sender == btnMenuItem2) { DoMenuItem2(); return; }
            if (sender == btnMenuItem3) { DoMenuItem3(); return; }
            if (sender == btnMenuItem4) { DoMenuItem4(); return; }
            if (sender == btnMenuItem5) { DoMenuItem5(); return; }
            if (sender == btnMenuItem6) { DoMenuItem6(); return; }
            if (sender == btnMenuItem7) { DoMenuItem7(); return; }
        }

        /// <summary>
        /// Enter on the focused button runs the same item as a click. Any other key is ignored
        /// here.
        /// </summary>
        private void btnMenuItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (sender == btnMenuItem1) { DoMenuItem1(); return; }
                if (sender == btnMenuItem2) { DoMenuItem2(); return; }
                if (sender == btnMenuItem3) { DoMenuItem3(); return; }
                if (sender == btnMenuItem4) { DoMenuItem4(); return; }
                if (sender == btnMenuItem5) { DoMenuItem5(); return; }
                if (sender == btnMenuItem6) { DoMenuItem6(); return; }
                if (sender == btnMenuItem7) { DoMenuItem7(); return; }
            }
        }

        private void FormMenu_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Each digit matches the number label beside its button. Focus moves first so the
            // button turns blue through btnMenuItem_GotFocus, and Application.DoEvents lets that
            // repaint happen before the modal form blocks the menu. Any other character is
            // ignored.
            if (e.KeyChar == '1') { btnMenuItem1.Focus(); Application.DoEvents(); DoMenuItem1(); return; }
            if (e.KeyChar == '2') { btnMenuItem2.Focus(); Application.DoEvents(); DoMenuItem2(); return; }
            if (e.KeyChar == '3') { btnMenuItem3.Focus(); Application.DoEvents(); DoMenuItem3(); return; }
            if (e.KeyChar == '4') { btnMenuItem4.Focus(); Application.DoEvents(); DoMenuItem4(); return; }
            if (e.KeyChar == '5') { btnMenuItem5.Focus(); Application.DoEvents(); DoMenuItem5(); return; }
            if (e.KeyChar == '6') { btnMenuItem6.Focus(); Application.DoEvents(); DoMenuItem6(); return; }
            if (e.KeyChar == '7') { btnMenuItem7.Focus(); Application.DoEvents(); DoMenuItem7(); return; }
         
        }

        private void FormMenu_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the menu, and FormMenu_Closed then stops the status label.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Blue text marks the focused button, which is the one Enter acts on.
        /// </summary>
        private void btnMenuItem_GotFocus(object sender, System.EventArgs e)
        {
            ((Button)sender).ForeColor = Color.Blue;
        }

        /// <summary>
        /// Restores the default text colour when focus leaves, so only one button shows blue.
        /// </summary>
        private void btnMenuItem_LostFocus(object sender, System.EventArgs e)
        {
            ((Button)sender).ForeColor = SystemColors.ControlText;
        }

        private void FormMenu_Load(object sender, System.EventArgs e)
        {
            // Sets the same label state (alpha mode off, running) that each DoMenuItem restores
            // after its child form closes.
            kbdStatusLabel1.AlphaModeOff();
            kbdStatusLabel1.Start();
        }

        private void FormMenu_Closed(object sender, System.EventArgs e)
        {
            // Stops the label when the menu closes, matching the Start in FormMenu_Load.
            kbdStatusLabel1.Stop();
        }
    }
}
