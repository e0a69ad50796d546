/*
 * Runs the product's activation dialog, which offers two mutually exclusive modes chosen by the
 * two check boxes: online activation from a typed serial, or installing a license file picked from
 * disk. In serial mode, OK checks the serial's shape and calls ActivateOnline, which sends a web
 * request, takes the activation code out of the response and passes it to SaveLicense; SaveLicense
 * writes an XML license under the roaming AppData folder and then calls ConfirmActivation to
 * report back. In file mode, OK copies the chosen file into that same folder. On close, the chosen
 * mode is stored in Globals.LicenseState.IsLicenseFileFound.
 */
using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using static QueryStrings.StringTable;

namespace BatchRenamePro
{
    /// <summary>
    /// Callers read DialogResult and Globals.LicenseState.IsLicenseFileFound once the dialog
    /// closes.
    /// </summary>
    public class frmActivate : XtraForm
    {
        /// <summary>
        /// Disposed together with the form in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit chkLicenseFile;
        private DevExpress.XtraEditors.CheckEdit chkSerial;
        private DevExpress.XtraEditors.LabelControl lblSerial;
        private DevExpress.XtraEditors.TextEdit txtSerial;
        private DevExpress.XtraEditors.LabelControl lblSerialHint;
        private System.Windows.Forms.Button btnBrowse;
        private DevExpress.XtraEditors.TextEdit txtLicenseFile;
        private DevExpress.XtraEditors.LabelControl lblLicenseFile;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.Button btnRequest;
        private DevExpress.XtraEditors.LabelControl lblMachineCode;
        private DevExpress.XtraEditors.LabelControl lblLicenseHint;
        private DevExpress.XtraEditors.TextEdit txtMachineCode;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;

        #region constructor

        public frmActivate()
        {
            InitializeComponent();
        }
        #endregion
        #region method handling

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close lets ShowDialog callers tell a cancel apart from
            // OK.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (chkSerial.Checked)
            {
                string input = txtSerial.Text.Trim();
                // Rejects serials shorter than 20 characters, or without the required separator
                // text, before any network call is made.
                if (input.Length < 20 || !input.Contains(GetString(17790)))
                {
                    _ = MessageBox.Show(GetString(17796), Globals.LicenseState.DefaultLabel, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Once ActivateOnline returns, control falls through to record the mode and close
                // with OK.
                ActivateOnline();
            }
            if (chkLicenseFile.Checked)
            {
                string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                // Adds a trailing backslash when the folder lacks one, so "...\Roaming" becomes
                // "...\Roaming\" before the subfolder name is appended.
                if (path.Substring(path.Length - 1) != @"\")
                {
                    path += @"\";
                }
                path += GetString(17854);
                if (!System.IO.Directory.Exists(path))
                {
                    // The folder must exist before File.Copy can write into it.
                    _ = System.IO.Directory.CreateDirectory(path);
                }
                path += GetString(17906);
                // The path must be more than one character long and must name an existing file
                // before a copy is attempted.
                if (txtLicenseFile.Text.Length > 1 && System.IO.File.Exists(txtLicenseFile.Text))
                {
                    try
                    {
                        // Overwrites any license file already in place.
                        System.IO.File.Copy(txtLicenseFile.Text, path, true);
                    }
                    catch (System.IO.IOException ex)
                    {
                        _ = MessageBox.Show(ex.Message, Globals.LicenseState.DefaultLabel, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    _ = MessageBox.Show(GetString(17954), Globals.LicenseState.DefaultLabel, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            // Records which mode was active when OK was pressed, so the caller knows whether a
            // license file was installed.
            Globals.LicenseState.IsLicenseFileFound = chkLicenseFile.Checked;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Copies the code shown, which frmActivate_Load computed, so it matches what is sent
            // in requests.
            Clipboard.SetText(txtMachineCode.Text);
        }

        private void btnRequest_Click(object sender, EventArgs e)
        {
            string v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            v = v.Substring(0, v.Length - 2);
            string query1 = GetString(18096) + v + GetString(18190) + txtMachineCode.Text ?? "";
            string query2 = GetString(18226) + v + GetString(18326) + txtMachineCode.Text + GetString(18390);
            // Fills the format string with a base value and both query strings, then hands the
            // result to Process.Start, which opens it through the shell.
            _ = System.Diagnostics.Process.Start(string.Format(GetString(18596), GetString(18684), query1, query2, null));
        }

        private void frmActivate_Load(object sender, EventArgs e)
        {
            // Uses the same GetMachineCode flags as ActivateOnline and ConfirmActivation, so the
            // code shown equals the code sent.
            txtMachineCode.Text = LicenseService.KeyGenerator.GetMachineCode(true, true, false, false);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (var fd = new OpenFileDialog())
            {
                fd.Title = GetString(18834);
                fd.DefaultExt = GetString(18876);
                fd.InitialDirectory = Globals.LicenseState.LatestProjectDirectory;
                if (fd.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                txtLicenseFile.Text = fd.FileName;
            }
        }

        private void chkSerial_CheckedChanged(object sender, EventArgs e)
        {
            // Setting the other box raises its handler, which assigns this box the value it
            // already has, so the exchange stops after one round. Both handlers then apply the
            // same enable pattern.
            chkLicenseFile.Checked = !chkSerial.Checked;
            txtSerial.Enabled = chkSerial.Checked;
            btnBrowse.Enabled = chkLicenseFile.Checked;
            btnRequest.Enabled = chkLicenseFile.Checked;
            btnCopy.Enabled = chkLicenseFile.Checked;
            txtMachineCode.Enabled = chkLicenseFile.Checked;
            txtLicenseFile.Enabled = chkLicenseFile.Checked;
        }

        private void chkLicenseFile_CheckedChanged(object sender, EventArgs e)
        {
            chkSerial.Checked = !chkLicenseFile.Checked;
            txtSerial.Enabled = chkSerial.Checked;
            btnBrowse.Enabled = chkLicenseFile.Checked;
            btnRequest.Enabled = chkLicenseFile.Checked;
            btnCopy.Enabled = chkLicenseFile.Checked;
            txtMachineCode.Enabled = chkLicenseFile.Checked;
            txtLicenseFile.Enabled = chkLicenseFile.Checked;
        }
        #endregion
        #region methods

        private void ActivateOnline()
        {
            // The serial is upper-cased here and is saved and sent in that form.
            string serial = txtSerial.Text.Trim().ToUpper();
            // Tick count of the current time, so each request carries a different value.
            string time = System.DateTime.Now.Ticks.ToString();
            string machineCode = LicenseService.KeyGenerator.GetMachineCode(true, true, false, false);
            string version = Application.ProductVersion;
            string param = GetString(18894) + serial + GetString(18982) + machineCode + GetString(18996) + version + GetString(19010) + time;
            System.Net.WebRequest request = System.Net.WebRequest.Create(GetString(19024) + param);
            // With a null proxy the request goes straight to the server, skipping any system
            // proxy.
            request.Proxy = null;
            request.Credentials = System.Net.CredentialCache.DefaultCredentials;
            System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
            System.IO.Stream responseStream = response.GetResponseStream();
            System.IO.StreamReader sr = new(responseStream);
            string s = sr.ReadToEnd();
            sr.Close();
            responseStream.Close();
            response.Close();
            string body = "";
            // The body is the text between the last start marker and the last end marker. The 9
            // skipped characters assume a 9-character start marker: with indexA 100 and indexB
            // 150, body is s.Substring(109, 41). If the markers are missing or out of order, body
            // stays empty.
            int indexA = s.LastIndexOf(GetString(19126));
            int indexB = s.LastIndexOf(GetString(19148));
            if (indexB > indexA)
            {
                body = s.Substring(indexA + 9, indexB - indexA - 9);
            }
            // A body that contains the separator and starts with the 3-character prefix is a
            // server message: it is shown from index 5 on, and nothing is saved.
            if (body.Contains(GetString(19172)) && body.Substring(0, 3) == GetString(19178))
            {
                _ = MessageBox.Show(body.Substring(5), Globals.LicenseState.DefaultLabel, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            SaveLicense(serial, body);
        }

        private void ConfirmActivation(string activationCode)
        {
            // Sends the serial joined to the activation code by the same separator that
            // ActivateOnline checks for. The response is read and then discarded.
            string serial = txtSerial.Text.Trim().ToUpper() + GetString(19172) + activationCode;
            string time = System.DateTime.Now.Ticks.ToString();
            string machineCode = LicenseService.KeyGenerator.GetMachineCode(true, true, false, false);
            string version = Application.ProductVersion;
            string param = GetString(18894) + serial + GetString(18982) + machineCode + GetString(18996) + version + GetString(19010) + time;
            System.Net.WebRequest request = System.Net.WebRequest.Create(GetString(19024) + param);
            request.Proxy = null;
            request.Credentials = System.Net.CredentialCache.DefaultCredentials;
            System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
            System.IO.Stream responseStream = response.GetResponseStream();
            System.IO.StreamReader sr = new(responseStream);
            _ = sr.ReadToEnd();
            sr.Close();
            responseStream.Close();
            response.Close();
        }

        private void SaveLicense(string serial, string activationCode)
        {
            string filePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Uses the same folder logic as the file branch of btnOK_Click, but with a different
            // file name.
            if (filePath.Substring(filePath.Length - 1) != @"\")
            {
                filePath += @"\";
            }
            filePath += GetString(17854);
            if (!System.IO.Directory.Exists(filePath))
            {
                _ = System.IO.Directory.CreateDirectory(filePath);
            }
            filePath += GetString(19188);
            System.IO.FileInfo info = new(filePath);
            if (info.Exists)
            {
                try
                {
                    // If the old file cannot be deleted, a message is shown and the method
                    // returns, so nothing is written and ConfirmActivation is not called.
                    info.Delete();
                }
                catch (System.Exception ex)
                {
                    _ = MessageBox.Show(GetString(19250) + filePath + GetString(19292) + ex.Message, Globals.LicenseState.DefaultLabel, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            info = null;
            string date = string.Format(GetString(19370), System.DateTime.Now);
            // The serial and the date are stored encoded. The activation code is written as
            // received.
            date = Globals.LicenseState.EncodeString(date);
            System.Xml.XmlTextWriter writer = new(filePath, null)
            {
                Formatting = System.Xml.Formatting.Indented
            };
            writer.WriteStartDocument(false);
            writer.WriteComment(GetString(19412));
            writer.WriteStartElement(GetString(19428));
            // Writes a fixed header element inside the root, ahead of the entry container.
            writer.WriteElementString(GetString(19440), null, GetString(19466));
            writer.WriteStartElement(GetString(19504));
            // Each entry is a pair of name and value elements. The three entries hold the serial,
            // the activation code and the date.
            writer.WriteStartElement(GetString(19524));
            writer.WriteElementString(GetString(19542), GetString(19552));
            writer.WriteElementString(GetString(19564), Globals.LicenseState.EncodeString(serial));
            writer.WriteEndElement();
            writer.WriteStartElement(GetString(19524));
            writer.WriteElementString(GetString(19542), GetString(19578));
            writer.WriteElementString(GetString(19564), activationCode);
            writer.WriteEndElement();
            writer.WriteStartElement(GetString(19524));
            writer.WriteElementString(GetString(19542), GetString(19590));
            writer.WriteElementString(GetString(19564), date);
            writer.WriteEndElement();
            // Closes the entry container. The second WriteEndElement below closes the root.
            writer.WriteEndElement();
            writer.Flush();
            writer.WriteEndElement();
            writer.Flush();
            writer.Close();
            // Runs only after the license file has been fully written and closed.
            ConfirmActivation(activationCode);
        }

        private void frmActivate_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close path, OK or Cancel, because Close raises FormClosing.
            Globals.LicenseState.IsLicenseFileFound = chkLicenseFile.Checked;
        }
        #endregion
        #region extend

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container's components, then the form itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. chkSerial starts checked, and the license-file, machine-code, copy,
        /// request and browse controls start disabled to match that default. The path and
        /// machine-code boxes are read-only, so they are filled only by Browse and Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new(typeof(frmActivate));
            chkLicenseFile = new DevExpress.XtraEditors.CheckEdit();
            chkSerial = new DevExpress.XtraEditors.CheckEdit();
            lblSerial = new DevExpress.XtraEditors.LabelControl();
            txtSerial = new DevExpress.XtraEditors.TextEdit();
            lblSerialHint = new DevExpress.XtraEditors.LabelControl();
            btnBrowse = new System.Windows.Forms.Button();
            txtLicenseFile = new DevExpress.XtraEditors.TextEdit();
            lblLicenseFile = new DevExpress.XtraEditors.LabelControl();
            btnCopy = new System.Windows.Forms.Button();
            btnRequest = new System.Windows.Forms.Button();
            lblMachineCode = new DevExpress.XtraEditors.LabelControl();
            lblLicenseHint = new DevExpress.XtraEditors.LabelControl();
            txtMachineCode = new DevExpress.XtraEditors.TextEdit();
            btnCancel = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)chkLicenseFile.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkSerial.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtSerial.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtLicenseFile.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtMachineCode.Properties).BeginInit();
            SuspendLayout();
            // 
            // chkLicenseFile
            // 
            chkLicenseFile.Location = new System.Drawing.Point(12, 129);
            chkLicenseFile.Name = GetString(19602);
            chkLicenseFile.Properties.Caption = GetString(19646);
            chkLicenseFile.Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
            chkLicenseFile.Size = new System.Drawing.Size(361, 19);
            chkLicenseFile.TabIndex = 30;
            chkLicenseFile.CheckedChanged += chkLicenseFile_CheckedChanged;
            // 
            // chkSerial
            // 
            chkSerial.EditValue = true;
            chkSerial.Location = new System.Drawing.Point(12, 12);
            chkSerial.Name = GetString(19686);
            chkSerial.Properties.Caption = GetString(19728);
            chkSerial.Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
            chkSerial.Size = new System.Drawing.Size(361, 19);
            chkSerial.TabIndex = 29;
            chkSerial.CheckedChanged += chkSerial_CheckedChanged;
            // 
            // lblSerial
            // 
            lblSerial.Location = new System.Drawing.Point(32, 73);
            lblSerial.Name = GetString(19766);
            lblSerial.Size = new System.Drawing.Size(85, 14);
            lblSerial.TabIndex = 42;
            lblSerial.Text = GetString(19796);
            // 
            // txtSerial
            // 
            txtSerial.Location = new System.Drawing.Point(123, 70);
            txtSerial.Name = GetString(19830);
            txtSerial.Properties.MaxLength = 128;
            txtSerial.Size = new System.Drawing.Size(463, 20);
            txtSerial.TabIndex = 28;
            // 
            // lblSerialHint
            // 
            lblSerialHint.Location = new System.Drawing.Point(32, 40);
            lblSerialHint.Name = GetString(19868);
            lblSerialHint.Size = new System.Drawing.Size(341, 14);
            lblSerialHint.TabIndex = 41;
            lblSerialHint.Text = GetString(19898);
            // 
            // btnBrowse
            // 
            btnBrowse.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnBrowse.Enabled = false;
            btnBrowse.Location = new System.Drawing.Point(592, 218);
            btnBrowse.Name = GetString(20020);
            btnBrowse.Size = new System.Drawing.Size(100, 23);
            btnBrowse.TabIndex = 33;
            btnBrowse.Text = GetString(20042);
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += btnBrowse_Click;
            // 
            // txtLicenseFile
            // 
            txtLicenseFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtLicenseFile.EditValue = GetString(14272);
            txtLicenseFile.Enabled = false;
            txtLicenseFile.Location = new System.Drawing.Point(123, 219);
            txtLicenseFile.Name = GetString(20058);
            txtLicenseFile.Properties.ReadOnly = true;
            txtLicenseFile.Size = new System.Drawing.Size(463, 20);
            txtLicenseFile.TabIndex = 35;
            // 
            // lblLicenseFile
            // 
            lblLicenseFile.Location = new System.Drawing.Point(56, 222);
            lblLicenseFile.Name = GetString(20090);
            lblLicenseFile.Size = new System.Drawing.Size(61, 14);
            lblLicenseFile.TabIndex = 40;
            lblLicenseFile.Text = GetString(20120);
            // 
            // btnCopy
            // 
            btnCopy.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCopy.Enabled = false;
            btnCopy.Location = new System.Drawing.Point(486, 186);
            btnCopy.Name = GetString(20148);
            btnCopy.Size = new System.Drawing.Size(100, 23);
            btnCopy.TabIndex = 31;
            btnCopy.Text = GetString(20166);
            btnCopy.UseVisualStyleBackColor = true;
            btnCopy.Click += btnCopy_Click;
            // 
            // btnRequest
            // 
            btnRequest.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnRequest.Enabled = false;
            btnRequest.Location = new System.Drawing.Point(592, 186);
            btnRequest.Name = GetString(20178);
            btnRequest.Size = new System.Drawing.Size(100, 23);
            btnRequest.TabIndex = 32;
            btnRequest.Text = GetString(20196);
            btnRequest.UseVisualStyleBackColor = true;
            btnRequest.Click += btnRequest_Click;
            // 
            // lblMachineCode
            // 
            lblMachineCode.Location = new System.Drawing.Point(49, 190);
            lblMachineCode.Name = GetString(20208);
            lblMachineCode.Size = new System.Drawing.Size(68, 14);
            lblMachineCode.TabIndex = 39;
            lblMachineCode.Text = GetString(20238);
            // 
            // lblLicenseHint
            // 
            lblLicenseHint.Location = new System.Drawing.Point(32, 157);
            lblLicenseHint.Name = GetString(17336);
            lblLicenseHint.Size = new System.Drawing.Size(583, 14);
            lblLicenseHint.TabIndex = 38;
            lblLicenseHint.Text = GetString(20264);
            // 
            // txtMachineCode
            // 
            txtMachineCode.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtMachineCode.EditValue = GetString(14272);
            txtMachineCode.Enabled = false;
            txtMachineCode.Location = new System.Drawing.Point(123, 187);
            txtMachineCode.Name = GetString(20474);
            txtMachineCode.Properties.ReadOnly = true;
            txtMachineCode.Size = new System.Drawing.Size(357, 20);
            txtMachineCode.TabIndex = 34;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Location = new System.Drawing.Point(592, 327);
            btnCancel.Name = GetString(20504);
            btnCancel.Size = new System.Drawing.Size(100, 23);
            btnCancel.TabIndex = 37;
            btnCancel.Text = GetString(20526);
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new System.Drawing.Point(486, 327);
            btnOK.Name = GetString(17540);
            btnOK.Size = new System.Drawing.Size(100, 23);
            btnOK.TabIndex = 36;
            btnOK.Text = GetString(17554);
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // frmActivate
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(704, 362);
            Controls.Add(chkLicenseFile);
            Controls.Add(chkSerial);
            Controls.Add(lblSerial);
            Controls.Add(txtSerial);
            Controls.Add(lblSerialHint);
            Controls.Add(btnBrowse);
            Controls.Add(txtLicenseFile);
            Controls.Add(lblLicenseFile);
            Controls.Add(btnCopy);
            Controls.Add(btnRequest);
            Controls.Add(lblMachineCode);
            Controls.Add(lblLicenseHint);
            Controls.Add(txtMachineCode);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = GetString(20542);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = GetString(20568);
            FormClosing += frmActivate_FormClosing;
            Load += frmActivate_Load;
            ((System.ComponentModel.ISupportInitialize)chkLicenseFile.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkSerial.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtSerial.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtLicenseFile.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtMachineCode.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
