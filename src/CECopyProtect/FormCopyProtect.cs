/*
 * Stores and checks a per-application license that is tied to the device serial number.
 * EncryptAndSaveToFile encrypts a serial-number string with the application key and writes the
 * result as UTF-8 to a .lic file named after that key. ReadFromFileAndDecrypt reads that file back
 * and decrypts it with the same key. CheckForValidLicenseFile reads the serial through device1 and
 * compares it with the decrypted text. The form has no visible controls and mainly hosts device1,
 * which exists only after the constructor has run InitializeComponent.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Text;

using datalogic.device;


namespace CECopyProtect
{
    public class FormCopyProtect : Form
    {
        /// <summary>
        /// Limit on ciphertext bytes read back from a license file; a longer file is decoded only
        /// up to this many bytes.
        /// </summary>
        private const int MAXCIPHERLEN = 512;

        private System.ComponentModel.IContainer components = null;
        private datalogic.device.Device device1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.device1 = new datalogic.device.Device();
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(201, 164);
            this.Name = "FormCopyProtect";
            this.Text = "Form2";
            this.ResumeLayout(false);
        }

        public FormCopyProtect()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Returns true once the encrypted serial has been written; open or write errors show a
        /// message box and return false. AppNameKey is both the encryption key and the file name,
        /// so ReadFromFileAndDecrypt must be given the same key to find and decrypt the file.
        /// </summary>
        public bool EncryptAndSaveToFile(string AppNameKey, string SerNumData)
        {
            TeaCrypto.XTea MyManagedCipherObject = new TeaCrypto.XTea();
            string MyOutput = MyManagedCipherObject.EncryptString(SerNumData, AppNameKey);

            string FullPathName;
            const string RemainingName = "\\Backup\\BLData\\" + "%1.lic";
            // For example, AppNameKey "Scan" yields Scan.lic in the backup data folder.
            FullPathName = RemainingName.Replace("%1", AppNameKey);
            // The old file is deleted first because OpenOrCreate does not truncate, so a shorter
            // ciphertext written over a longer one would leave trailing bytes that the next read
            // would decode as part of the text.
            if(File.Exists(FullPathName))
            {
                File.Delete(FullPathName);
            }
            
            System.IO.FileStream LicFile;                        
            try
            {
                LicFile = File.Open(FullPathName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            }
            catch
            {
                MessageBox.Show("Failed to open license file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            
            try
            {
                System.Text.Encoding MyEncoder = System.Text.Encoding.UTF8;
                byte[] MyBytes = new byte[MAXCIPHERLEN];
                // The written length is the UTF-8 length of the ciphertext, while the reader takes
                // back at most MAXCIPHERLEN bytes.
                MyBytes = MyEncoder.GetBytes(MyOutput);
                LicFile.Write(MyBytes, 0, MyBytes.Length);
            }
            catch
            {
                MessageBox.Show("Failed to write to license file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            LicFile.Close();
            return true;
        }

        // Decrypt from file
        public string ReadFromFileAndDecrypt(string AppNameKey)
        {            
            // Returns the decrypted text, or an empty string when the file is missing or cannot be
            // opened or read; the path is built the same way as in EncryptAndSaveToFile.
            string FullPathName;
            const string RemainingName = "\\Backup\\BLData\\" + "%1.lic";
            FullPathName = RemainingName.Replace("%1", AppNameKey);

            if (File.Exists(FullPathName) == false)
            {
                return "";
            }

            System.IO.FileStream LicFile;
            try
            {
                LicFile = File.Open(FullPathName, FileMode.Open, FileAccess.Read);
            }
            catch
            {
                MessageBox.Show("Failed to open license file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return "";
            }
                        
            string EncryptedText;
            int Readcnt;

                try
                {
                    System.Text.Encoding MyDecoder = System.Text.Encoding.UTF8;
                    byte[] MyBytes = new byte[MAXCIPHERLEN];
                    // A single Read call; only the Readcnt bytes it actually returned are decoded.
                    Readcnt = LicFile.Read(MyBytes, 0, MAXCIPHERLEN);
                    LicFile.Close();
                    EncryptedText = MyDecoder.GetString(MyBytes, 0, Readcnt);
                }
                catch
                {
                    MessageBox.Show("Failed to read license file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return "";
                }

                TeaCrypto.XTea MyManagedCipherObject = new TeaCrypto.XTea();
                string DecryptedText = MyManagedCipherObject.Decrypt(EncryptedText, AppNameKey);
 
            return DecryptedText;
        }


        /// <summary>
        /// Returns true only when the device serial number equals the text decrypted from this
        /// key's license file. When ShowResults is set, both values are shown between bar
        /// characters so that stray spaces stand out.
        /// </summary>
        public bool CheckForValidLicenseFile(string AppNameKey, bool ShowResults)
        {
            string DeviceSerialNum;
            if(device1.GetSerialNumber(out DeviceSerialNum) == false)
            {
                MessageBox.Show("Failed to read device serial number", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            if(DeviceSerialNum.Length <= 0)
            {
                MessageBox.Show("Device serial number is zero length", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
                        
            string LicFileSerNum = ReadFromFileAndDecrypt(AppNameKey);

            if(ShowResults)
            {
                MessageBox.Show("Device |" + DeviceSerialNum + "|\nFile |" + LicFileSerNum + "|", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }

            // String.Compare here is case-sensitive. Because the device serial is known to be
            // non-empty, the empty string returned on any file failure cannot match.
            if(String.Compare(DeviceSerialNum, LicFileSerNum) == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
