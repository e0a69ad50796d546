/*
 * Shows a fixed-size About dialog. InitializeComponent builds and places the controls, then the
 * Load handler fills in the running version and a license line and centres both under the product
 * title. OK closes the form and the link label opens its address.
 */
namespace BatchRenamePro
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using BatchRenamePro.Properties;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using Globals;

    public class frmAbout : XtraForm
    {
        // Fields
        private IContainer components = null;
        private LabelControl lblVersion;
        private LabelControl lblRelatedTools;
        private LabelControl lblRelatedTeams;
        private HyperlinkLabelControl hllWebsite;
        private SeparatorControl separatorControl2;
        private PictureBox picLogo;
        private Button btnOK;
        private LabelControl lblBRTVersion;
        private SeparatorControl separatorControl1;

        // Methods
        [DebuggerNonUserCode, GeneratedCode("System.Windows.Forms", "4.0.0.0")]
        public frmAbout()
        {
            this.InitializeComponent();
        }

        private void frmAbout_Load(object sender, EventArgs e)
        {
            this.lblVersion.Text = "Version " + Application.ProductVersion;
            // Centres the label under the title with integer division: for example, a title at 176
            // that is 230 wide and a label 36 wide give 176 + (194 / 2) = 273.
            this.lblVersion.Left = this.lblBRTVersion.Left + ((this.lblBRTVersion.Width - this.lblVersion.Width) / 2);
            // Unlicensed shows "BRT". Licensed keys longer than 20 characters show the extended
            // text, and any other licensed key shows plain "Licensed".
            if (!LicenseState.IsLicensed)
            {
                this.lblRelatedTools.Text = "BRT";
            }
            else if (LicenseState.LicenseKey.Length > 20)
            {
                this.lblRelatedTools.Text = "Licensed (extended key)";
            }
            else
            {
                this.lblRelatedTools.Text = "Licensed";
            }
            // Uses the same centring as the version label. It runs after the text is set so it
            // uses the label's current width.
            this.lblRelatedTools.Left = this.lblBRTVersion.Left + ((this.lblBRTVersion.Width - this.lblRelatedTools.Width) / 2);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void hllWebsite_Click(object sender, EventArgs e)
        {
            // Hands the address to the shell, which opens it in its default handler.
            Process.Start("https://www.vendor.example");
        }

        [DebuggerNonUserCode, GeneratedCode("System.ComponentModel.Design.Serialization.CodeDomSerializer", "4.0.0.0"), DebuggerHidden, EditorBrowsable(EditorBrowsableState.Advanced)]
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmAbout));
            this.lblVersion = new LabelControl();
            this.lblRelatedTools = new LabelControl();
            this.lblRelatedTeams = new LabelControl();
            this.hllWebsite = new HyperlinkLabelControl();
            this.separatorControl2 = new SeparatorControl();
            this.btnOK = new Button();
            this.lblBRTVersion = new LabelControl();
            this.picLogo = new PictureBox();
            this.separatorControl1 = new SeparatorControl();
            this.separatorControl2.BeginInit();
            ((ISupportInitialize)this.picLogo).BeginInit();
            this.separatorControl1.BeginInit();
            base.SuspendLayout();
            this.lblVersion.Location = new Point(0xb3, 0x3d);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size(0x24, 14);
            this.lblVersion.TabIndex = 0;
            this.lblVersion.Text = "0.0.0.0";
            this.lblRelatedTools.Location = new Point(0x10d, 0x72);
            this.lblRelatedTools.Name = "lblRelatedTools";
            this.lblRelatedTools.Size = new Size(0x16, 14);
            this.lblRelatedTools.TabIndex = 1;
            this.lblRelatedTools.Text = "BRT";
            this.lblRelatedTeams.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblRelatedTeams.Appearance.ForeColor = Color.FromArgb(0x20, 0x1f, 0x35);
            this.lblRelatedTeams.Appearance.Options.UseForeColor = true;
            this.lblRelatedTeams.Location = new Point(12, 0xc2);
            this.lblRelatedTeams.Name = "lblRelatedTeams";
            this.lblRelatedTeams.Size = new Size(0x117, 14);
            this.lblRelatedTeams.TabIndex = 2;
            this.lblRelatedTeams.Text = "Batch Rename Pro | Multiple File Rename | Flat File Search | Mass Export";
            this.hllWebsite.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.hllWebsite.Location = new Point(12, 0xd6);
            this.hllWebsite.Name = "hllWebsite";
            this.hllWebsite.Size = new Size(0x86, 14);
            this.hllWebsite.TabIndex = 6;
            this.hllWebsite.Text = "https://www.vendor.example";
            this.hllWebsite.Click += new EventHandler(this.hllWebsite_Click);
            this.separatorControl2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.separatorControl2.Location = new Point(1, 0xa8);
            this.separatorControl2.Name = "separatorControl2";
            this.separatorControl2.Size = new Size(0x1ba, 0x17);
            this.separatorControl2.TabIndex = 7;
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(0x164, 0xcd);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x4b, 0x17);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.lblBRTVersion.Appearance.Font = new Font("Tahoma", 21f);
            this.lblBRTVersion.Appearance.Options.UseFont = true;
            this.lblBRTVersion.Location = new Point(0xb0, 12);
            this.lblBRTVersion.Name = "lblBRTVersion";
            this.lblBRTVersion.Size = new Size(230, 0x22);
            this.lblBRTVersion.TabIndex = 15;
            this.lblBRTVersion.Text = "Batch Rename Pro";
            this.picLogo.Image = Resources.GetBitmap16();
            this.picLogo.Location = new Point(12, 12);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new Size(0x80, 0x80);
            this.picLogo.TabIndex = 8;
            this.picLogo.TabStop = false;
            this.separatorControl1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.separatorControl1.Location = new Point(0xb0, 0x5b);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Size = new Size(230, 0x17);
            this.separatorControl1.TabIndex = 0x10;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.ClientSize = new Size(0x1bb, 0xed);
            base.Controls.Add(this.lblBRTVersion);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.picLogo);
            base.Controls.Add(this.hllWebsite);
            base.Controls.Add(this.lblRelatedTeams);
            base.Controls.Add(this.lblRelatedTools);
            base.Controls.Add(this.lblVersion);
            base.Controls.Add(this.separatorControl2);
            base.Controls.Add(this.separatorControl1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmAbout";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About";
            base.Load += new EventHandler(this.frmAbout_Load);
            this.separatorControl2.EndInit();
            ((ISupportInitialize)this.picLogo).EndInit();
            this.separatorControl1.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        [DebuggerNonUserCode, GeneratedCode("System.Windows.Forms", "4.0.0.0")]
        protected override void Dispose(bool disposing)
        {
            // components is only ever null here, so this branch is skipped. base.Dispose still
            // releases the form and the controls it holds.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
