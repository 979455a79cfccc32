/*
 * Decides which data file a transaction function writes to. GetUserFilename finds the existing
 * files with that function's prefix and the shared suffix. With none, it asks for an identifier
 * and builds a new path. With one, it asks whether to add to that file. With several, it asks,
 * then lists their identifiers and shows this form modally, and DoOK or DoCancel set the name to
 * return. An empty string means the user cancelled. The list rows are added in FileList order, and
 * DoOK relies on that to map a selected row back to its file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace SolreNo
{
	/// <summary>
	/// Summary description for FormSelectUserFile.
	/// </summary>
	public class FormSelectUserFile : System.Windows.Forms.Form
	{

		#region Designer
		private System.Windows.Forms.ListView listViewFiles;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label labelTitle;
		/// <summary>
		/// Besides the Cancel dialog result set in the designer, its click runs DoCancel, which
		/// clears SelectedFilename.
		/// </summary>
		internal System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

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
            this.listViewFiles = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.btnOK = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewFiles
            // 
            this.listViewFiles.Columns.Add(this.columnHeader1);
            this.listViewFiles.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.listViewFiles.FullRowSelect = true;
            this.listViewFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewFiles.Location = new System.Drawing.Point(5, 29);
            this.listViewFiles.Name = "listViewFiles";
            this.listViewFiles.Size = new System.Drawing.Size(230, 248);
            this.listViewFiles.TabIndex = 0;
            this.listViewFiles.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Description";
            this.columnHeader1.Width = 224;
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnOK.Location = new System.Drawing.Point(126, 281);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(109, 32);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "Ent - OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.buttonClose.Location = new System.Drawing.Point(219, 2);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(21, 20);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "X";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Highlight;
            this.panel1.Controls.Add(this.buttonClose);
            this.panel1.Controls.Add(this.labelTitle);
            this.panel1.Location = new System.Drawing.Point(0, 0);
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
            this.labelTitle.Text = "Select File";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Location = new System.Drawing.Point(4, 281);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(109, 32);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Esc - Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormSelectUserFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.listViewFiles);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectUserFile";
            this.Text = "Select File";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormSelectUserFile_KeyDown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion

		/// <summary>
		/// Index i here matches row i of listViewFiles, because the rows are filled in this order.
		/// </summary>
		private string[] FileList;
		/// <summary>
		/// Result read by GetUserFilename once the modal ShowDialog returns.
		/// </summary>
		private string SelectedFilename;
		private BLLaserScanner BarcodeScanner;

		public FormSelectUserFile(BLLaserScanner TheScanner)
		{
			InitializeComponent();
			BarcodeScanner = TheScanner;
		}

		private void DoOK()
		{
			// With nothing selected, OK gives an empty name, as Cancel does.
			SelectedFilename = "";
			// Scans every row, so if more than one is selected the last one wins.
			for(int i = 0; i < listViewFiles.Items.Count; i ++)
			{
				if(listViewFiles.Items[i].Selected)
				{
					SelectedFilename = FileList[i];
				}
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private void DoCancel()
		{
			SelectedFilename = "";
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			DoOK();
		}

		/// <summary>
		/// With KeyPreview on, Enter and Escape work whichever control has focus, including the
		/// list.
		/// </summary>
		private void FormSelectUserFile_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				DoOK();
			}
			if(e.KeyCode == Keys.Escape)
			{
				DoCancel();
			}
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			DoCancel();
		}

		/// <summary>
		/// Removes only the first occurrence of Path, then Prefix, then Suffix. For example, with
		/// Path "D/", Prefix "S_" and Suffix ".t", the name "D/S_A12.t" becomes "A12". A part that
		/// is not found leaves the text unchanged.
		/// </summary>
		private string GetIdentifierStringFromFname(string Path, string Prefix, string Suffix, string Filename)
		{
			string TempString = Filename;
			int x = TempString.IndexOf(Path);
			if(x >= 0)
			{
				TempString = TempString.Remove(x, Path.Length);
			}
			x = TempString.IndexOf(Prefix);
			if(x >= 0)
			{
				TempString = TempString.Remove(x, Prefix.Length);
			}
			x = TempString.IndexOf(Suffix);
			if(x >= 0)
			{
				TempString = TempString.Remove(x, Suffix.Length);
			}
			return TempString;
		}

		public string GetIdentifierFromFilename(string Filename, Defines.Func TheFunc)
		{
			return GetIdentifierStringFromFname(Defines.DataPath, GetPrefixByFunc(TheFunc), Defines.FnameSuffix, Filename);
		}

		/// <summary>
		/// Returns "" if the prompt is cancelled. An empty entry becomes "No Identifier". The path
		/// is built as Path + Prefix + text + Suffix, so GetIdentifierStringFromFname recovers the
		/// entered text.
		/// </summary>
		private string GetNewUserFilename(string Path, string Prefix, string Suffix, Defines.Func TheFunc)
		{
			string TempString;
			BLCommon.FormGetString f = new BLCommon.FormGetString(BarcodeScanner);

			f.Title = "Enter Identifier";
			f.Message = "Enter or scan a number or some text to help you identify this " + GetFuncNameByFunc(TheFunc) + " file";
			if(f.ShowDialog() == DialogResult.Cancel)
			{
				f.Dispose();
				return "";
			}
			TempString = f.TheString;
			if(TempString.Length == 0)
			{
				TempString = "No Identifier";
			}
			f.Dispose();

			return Path + Prefix + TempString + Suffix;
		}

		/// <summary>
		/// Gives the readable function name used in the prompts; an unlisted function gets an error
		/// text instead.
		/// </summary>
		private string GetFuncNameByFunc(Defines.Func TheFunc)
		{
			//this must be unique per function
			switch(TheFunc)
			{
				case Defines.Func.PI:
					return "Physical Inventory";
				case Defines.Func.POCreate:
					return "Purchase Order Create";
				case Defines.Func.POReceive:
					return "Purchase Order Receive";
				case Defines.Func.TICreate:
					return "Transfer In Create";
				case Defines.Func.TIReceive:
					return "Transfer In Receive";
				case Defines.Func.TOCreate:
					return "Transfer Out Create";
				case Defines.Func.TOIssue:
					return "Transfer Out Issue";
				case Defines.Func.Sale:
					return "Sale";
				case Defines.Func.WorkOrder:
					return "Work Order";
				case Defines.Func.Quote:
					return "Quote";
			}
			return "Error - unknown function";
		}

		/// <summary>
		/// The prefix serves both as the search pattern and as part of new names, so a function's
		/// files are told apart by it; an unlisted function gets "".
		/// </summary>
		private string GetPrefixByFunc(Defines.Func TheFunc)
		{
			//this must be unique per function
			switch(TheFunc)
			{
				case Defines.Func.PI:
					return Defines.PIFnamePrefix;
				case Defines.Func.POCreate:
					return Defines.POCreateFnamePrefix;
				case Defines.Func.POReceive:
					return Defines.POReceiveFnamePrefix;
				case Defines.Func.TICreate:
					return Defines.TICreateFnamePrefix;
				case Defines.Func.TIReceive:
					return Defines.TIReceiveFnamePrefix;
				case Defines.Func.TOCreate:
					return Defines.TOCreateFnamePrefix;
				case Defines.Func.TOIssue:
					return Defines.TOIssueFnamePrefix;
				case Defines.Func.Sale:
					return Defines.SaleFnamePrefix;
				case Defines.Func.WorkOrder:
					return Defines.WorkOrderFnamePrefix;
				case Defines.Func.Quote:
					return Defines.QuoteFnamePrefix;
			}
			return "";
		}

		public string GetUserFilename(Defines.Func TheFunc)
		{
			string TempPrefix = GetPrefixByFunc(TheFunc);
			// Search pattern is prefix, then any text, then the suffix, inside Defines.DataPath.
			FileList = Directory.GetFiles(Defines.DataPath,TempPrefix + "*" + Defines.FnameSuffix);
			// Under Mono the folder and the name are joined with '/': keep the device's form.
			for(int i = 0; i < FileList.Length; i ++)
				FileList[i] = Defines.DataPath + Path.GetFileName(FileList[i]);
			// The choice depends on how many matching files exist: none means a new name; one or
			// more means the user is asked first.
			if(FileList.Length == 0)
			{
				return GetNewUserFilename(Defines.DataPath,TempPrefix,Defines.FnameSuffix,TheFunc);
			}
			else if(FileList.Length == 1)
			{
				string TempIdentifier = GetIdentifierStringFromFname(Defines.DataPath,TempPrefix,Defines.FnameSuffix,FileList[0]);
				BLCommon.FormQuestion f = new BLCommon.FormQuestion("A " + GetFuncNameByFunc(TheFunc) + " file exists.\r\n\r\n" + TempIdentifier + "\r\n\r\nAdd to this file?\r\n\r\n(Select No to start a new one)");
				if(f.ShowDialog() == DialogResult.No)
				{
					f.Dispose();
					return GetNewUserFilename(Defines.DataPath,TempPrefix,Defines.FnameSuffix,TheFunc);
				}
				else
				{
					f.Dispose();
					return FileList[0];
				}
			}
			else //more than one to select from
			{
				BLCommon.FormQuestion f = new BLCommon.FormQuestion(GetFuncNameByFunc(TheFunc) + " files already exist.\r\n\r\nAdd to an existing file?\r\n\r\n(Select No to start a new one)");
				if(f.ShowDialog() == DialogResult.No)
				{
					f.Dispose();
					return GetNewUserFilename(Defines.DataPath,TempPrefix,Defines.FnameSuffix,TheFunc);
				}
				else
				{
					f.Dispose();
					// Rows are added in FileList order, keeping the index mapping that DoOK uses.
					for(long i = 0; i < FileList.Length; i ++)
					{
						ListViewItem li = new ListViewItem();
						li.Text = GetIdentifierStringFromFname(Defines.DataPath,TempPrefix,Defines.FnameSuffix,FileList[i]);
						this.listViewFiles.Items.Add(li);
					}
					listViewFiles.Focus();
					// Preselecting the first row lets Enter accept it straight away.
					listViewFiles.Items[0].Selected = true;
					// Blocks until DoOK or DoCancel sets SelectedFilename and closes the form.
					ShowDialog();
					return SelectedFilename;
				}
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DoCancel();
		}
	}
}
