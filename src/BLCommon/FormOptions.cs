/*
 * Options dialog for the GS1-128 decoding settings. It shows them as check boxes, loads them from
 * the XML ini file when the form loads and writes them back when the user confirms. After loading,
 * EnableDisableCheckBoxes greys out the boxes whose parent is unchecked. OK, Enter, Cancel, Escape
 * and the title-bar X all end in DoOK or DoCancel, and only DoOK saves before closing with
 * DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace BLCommon
{
	public class FormOptions : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
    /// <summary>
    /// Placed in the title panel because the form has no border or control box; its click runs
    /// BtnCancel_Click, so it closes without saving.
    /// </summary>
    private System.Windows.Forms.Button buttonClose;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label labelTitle;
    internal System.Windows.Forms.Button btnCancel;
    internal System.Windows.Forms.Button BtnOk;
    private System.Windows.Forms.TabPage tabPageGeneral;
    private System.Windows.Forms.CheckBox checkBoxEnableAI315y;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.CheckBox checkBoxEnableAI310y;
    private System.Windows.Forms.CheckBox checkBoxAutoPopQty;
    private System.Windows.Forms.CheckBox checkBoxEnableAI30;
    private System.Windows.Forms.CheckBox checkBoxEnableGS1128;
    private System.Windows.Forms.TabControl tabControl1;
		
        string FApplicationName;
    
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
			this.buttonClose = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelTitle = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.BtnOk = new System.Windows.Forms.Button();
			this.tabPageGeneral = new System.Windows.Forms.TabPage();
			this.checkBoxEnableGS1128 = new System.Windows.Forms.CheckBox();
			this.checkBoxEnableAI30 = new System.Windows.Forms.CheckBox();
			this.checkBoxAutoPopQty = new System.Windows.Forms.CheckBox();
			this.checkBoxEnableAI310y = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.checkBoxEnableAI315y = new System.Windows.Forms.CheckBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.panel1.SuspendLayout();
			this.tabPageGeneral.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonClose
			// 
			this.buttonClose.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.buttonClose.Location = new System.Drawing.Point(219, 2);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(21, 20);
			this.buttonClose.TabIndex = 0;
			this.buttonClose.TabStop = false;
			this.buttonClose.Text = "X";
			this.buttonClose.Click += new System.EventHandler(this.BtnCancel_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Highlight;
			this.panel1.Controls.Add(this.buttonClose);
			this.panel1.Controls.Add(this.labelTitle);
			this.panel1.Location = new System.Drawing.Point(-2, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 24);
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
			this.labelTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.labelTitle.Location = new System.Drawing.Point(4, 4);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(201, 16);
			this.labelTitle.Text = "Options";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.btnCancel.Location = new System.Drawing.Point(3, 285);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(109, 32);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.TabStop = false;
			this.btnCancel.Text = "Esc - Cancel";
			this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
			// 
			// BtnOk
			// 
			this.BtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOk.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.BtnOk.Location = new System.Drawing.Point(128, 285);
			this.BtnOk.Name = "BtnOk";
			this.BtnOk.Size = new System.Drawing.Size(109, 32);
			this.BtnOk.TabIndex = 2;
			this.BtnOk.TabStop = false;
			this.BtnOk.Text = "Ent - OK";
			this.BtnOk.Click += new System.EventHandler(this.BtnOK_Click);
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.Controls.Add(this.checkBoxEnableAI315y);
			this.tabPageGeneral.Controls.Add(this.label3);
			this.tabPageGeneral.Controls.Add(this.checkBoxEnableAI310y);
			this.tabPageGeneral.Controls.Add(this.checkBoxAutoPopQty);
			this.tabPageGeneral.Controls.Add(this.checkBoxEnableAI30);
			this.tabPageGeneral.Controls.Add(this.checkBoxEnableGS1128);
			this.tabPageGeneral.Location = new System.Drawing.Point(4, 25);
			this.tabPageGeneral.Name = "tabPageGeneral";
			this.tabPageGeneral.Size = new System.Drawing.Size(219, 220);
			this.tabPageGeneral.Text = "GS1-128";
			// 
			// checkBoxEnableGS1128
			// 
			this.checkBoxEnableGS1128.Location = new System.Drawing.Point(13, 8);
			this.checkBoxEnableGS1128.Name = "checkBoxEnableGS1128";
			this.checkBoxEnableGS1128.Size = new System.Drawing.Size(189, 18);
			this.checkBoxEnableGS1128.TabIndex = 2;
			this.checkBoxEnableGS1128.Text = "Enable GS1-128 Decoding";
			this.checkBoxEnableGS1128.CheckStateChanged += new System.EventHandler(this.checkBoxEnableGS1128_CheckStateChanged);
			// 
			// checkBoxEnableAI30
			// 
			this.checkBoxEnableAI30.Location = new System.Drawing.Point(40, 78);
			this.checkBoxEnableAI30.Name = "checkBoxEnableAI30";
			this.checkBoxEnableAI30.Size = new System.Drawing.Size(158, 21);
			this.checkBoxEnableAI30.TabIndex = 9;
			this.checkBoxEnableAI30.Text = "30 (Count of Items)";
			// 
			// checkBoxAutoPopQty
			// 
			this.checkBoxAutoPopQty.Location = new System.Drawing.Point(26, 32);
			this.checkBoxAutoPopQty.Name = "checkBoxAutoPopQty";
			this.checkBoxAutoPopQty.Size = new System.Drawing.Size(139, 20);
			this.checkBoxAutoPopQty.TabIndex = 13;
			this.checkBoxAutoPopQty.Text = "Auto-Populate Qty";
			this.checkBoxAutoPopQty.CheckStateChanged += new System.EventHandler(this.checkBoxEnableGS1128_CheckStateChanged);
			// 
			// checkBoxEnableAI310y
			// 
			this.checkBoxEnableAI310y.Location = new System.Drawing.Point(40, 105);
			this.checkBoxEnableAI310y.Name = "checkBoxEnableAI310y";
			this.checkBoxEnableAI310y.Size = new System.Drawing.Size(158, 20);
			this.checkBoxEnableAI310y.TabIndex = 18;
			this.checkBoxEnableAI310y.Text = "310y (Weight in Kgs)";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(58, 55);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(144, 20);
			this.label3.Text = "Check for these AI\'s:";
			// 
			// checkBoxEnableAI315y
			// 
			this.checkBoxEnableAI315y.Location = new System.Drawing.Point(40, 131);
			this.checkBoxEnableAI315y.Name = "checkBoxEnableAI315y";
			this.checkBoxEnableAI315y.Size = new System.Drawing.Size(170, 20);
			this.checkBoxEnableAI315y.TabIndex = 22;
			this.checkBoxEnableAI315y.Text = "315y (Volume in Liters)";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageGeneral);
			this.tabControl1.Location = new System.Drawing.Point(6, 30);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(227, 249);
			this.tabControl1.TabIndex = 0;
			// 
			// FormOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.BtnOk);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormOptions";
			this.Text = "Options";
			this.Load += new System.EventHandler(this.FormOptions_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormOptions_KeyDown);
			this.panel1.ResumeLayout(false);
			this.tabPageGeneral.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

    public FormOptions(string ApplicationName)
    {
        InitializeComponent();
        FApplicationName = ApplicationName;
    }


    /// <summary>
    /// Auto-Populate Qty is usable only while GS1-128 decoding is checked, and the three AI boxes
    /// only while both are checked. Only Enabled changes here: a greyed-out box keeps its Checked
    /// value, and SaveOptionsToIniFile writes it all the same.
    /// </summary>
    private void EnableDisableCheckBoxes()
    {
        checkBoxAutoPopQty.Enabled = checkBoxEnableGS1128.Checked;
        checkBoxEnableAI30.Enabled = (checkBoxEnableGS1128.Checked && checkBoxAutoPopQty.Checked);
        checkBoxEnableAI310y.Enabled = (checkBoxEnableGS1128.Checked && checkBoxAutoPopQty.Checked);
        checkBoxEnableAI315y.Enabled = (checkBoxEnableGS1128.Checked && checkBoxAutoPopQty.Checked);
    }

    private void GetOptionsFromIniFile()
	{
        BLXMLIniFile ini = new BLXMLIniFile(Defines.IniFilePath, Defines.IniFileAppName);
   
        //General Options
          checkBoxEnableGS1128.Checked   = ini.GetSetting(Defines.IniFileGenSectName,"EnableGS1128", false);
          checkBoxAutoPopQty.Checked     = ini.GetSetting(Defines.IniFileGenSectName,"AutoPopQty", false);
          checkBoxEnableAI30.Checked     = ini.GetSetting(Defines.IniFileGenSectName,"EnableAI30", false);
          checkBoxEnableAI310y.Checked   = ini.GetSetting(Defines.IniFileGenSectName,"EnableAI310y", false);
          checkBoxEnableAI315y.Checked   = ini.GetSetting(Defines.IniFileGenSectName,"EnableAI315y", false);

        // Setting Checked runs this check through CheckStateChanged only when a state actually
        // changes; the explicit call covers loads where every value matches the unchecked default.
        EnableDisableCheckBoxes();
	}

	/// <summary>
	/// Each box is stored in the general section under the same key that GetOptionsFromIniFile
	/// reads; it returns true in every case, so DoOK always goes on to close.
	/// </summary>
	private bool SaveOptionsToIniFile()
	{
        BLXMLIniFile ini = new BLXMLIniFile(Defines.IniFilePath, Defines.IniFileAppName);
 
		//General Options
        ini.SaveSetting(Defines.IniFileGenSectName,"EnableGS1128", checkBoxEnableGS1128.Checked);
        ini.SaveSetting(Defines.IniFileGenSectName,"AutoPopQty",   checkBoxAutoPopQty.Checked);
        ini.SaveSetting(Defines.IniFileGenSectName,"EnableAI30",   checkBoxEnableAI30.Checked);
        ini.SaveSetting(Defines.IniFileGenSectName,"EnableAI310y", checkBoxEnableAI310y.Checked);
        ini.SaveSetting(Defines.IniFileGenSectName,"EnableAI315y", checkBoxEnableAI315y.Checked);

        return true;
 	}

	private void FormOptions_Load(object sender, System.EventArgs e)
	{
        GetOptionsFromIniFile();
	}

	private void DoOK()
	{
		if(!SaveOptionsToIniFile())
			return;

		DialogResult = DialogResult.OK;
		Close();
	}

	private void DoCancel()
	{
		DialogResult = DialogResult.Cancel;
		Close();
	}

	private void BtnOK_Click(object sender, System.EventArgs e)
	{
		DoOK();
	}

	private void BtnCancel_Click(object sender, System.EventArgs e)
	{
		DoCancel();
	}

	/// <summary>
	/// KeyPreview is on, so the form sees these keys before the focused control does: Escape
	/// cancels, Enter saves and closes.
	/// </summary>
	private void FormOptions_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Escape)
			DoCancel();
		else if (e.KeyCode == Keys.Enter)
			DoOK();
	}

    /// <summary>
    /// Wired to both the GS1-128 and the Auto-Populate Qty boxes, since either one changes which
    /// boxes are enabled.
    /// </summary>
    private void checkBoxEnableGS1128_CheckStateChanged(object sender, System.EventArgs e)
    {
        EnableDisableCheckBoxes();
    }
	}
}
