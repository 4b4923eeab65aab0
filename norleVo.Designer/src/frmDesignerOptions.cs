/*
 * Shows the designer's proxy and self-update choices in a modal dialog and writes them back into
 * the given Settings object only when OK is clicked. The constructor copies each setting into its
 * control, and btnOK_Click copies each one back, so Cancel leaves the object as it was. The
 * address, port and bypass controls are enabled only while the custom proxy choice is checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using norleVo.Common;

namespace norleVo.Designer
{
    /// <summary>
    /// Tools > Options: the proxy the designer connects through and what it does when a new
    /// version of itself is out. OK puts the choices in the settings, which are saved when the
    /// designer closes and used from its next start.
    /// </summary>
    public class frmDesignerOptions : Form
    {
        private System.Windows.Forms.GroupBox grpProxy;
        private System.Windows.Forms.RadioButton rdoDefaultProxy;
        private System.Windows.Forms.RadioButton rdoNoProxy;
        private System.Windows.Forms.RadioButton rdoCustomProxy;
        private System.Windows.Forms.Label lblProxyAddress;
        private System.Windows.Forms.TextBox txtProxyAddress;
        private System.Windows.Forms.Label lblProxyPort;
        private System.Windows.Forms.NumericUpDown numProxyPort;
        private System.Windows.Forms.CheckBox chkBypassLocal;
        private System.Windows.Forms.Label lblDesignerUpdate;
        private System.Windows.Forms.ComboBox cmbDesignerUpdate;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        readonly Settings settings;

        public frmDesignerOptions(Settings settings)
        {
            this.settings = settings;

            InitializeComponent();

            rdoDefaultProxy.Checked = settings.ProxyType == ProxyType.DefaultIE;
            rdoNoProxy.Checked = settings.ProxyType == ProxyType.NoProxy;
            rdoCustomProxy.Checked = settings.ProxyType == ProxyType.CustomProxy;
            txtProxyAddress.Text = settings.ProxyAddress;
            numProxyPort.Value = settings.ProxyPort;
            chkBypassLocal.Checked = settings.ProxyBypassForLocal;

            // the items are in the order of the UpdateType values
            cmbDesignerUpdate.SelectedIndex = (int)settings.DesignerUpdate;

            // Setting Checked above raises CheckedChanged only when the value changes, so the
            // handler is called once by hand to set the enabled state for the loaded choice.
            rdoCustomProxy_CheckedChanged(null, null);
        }

        void rdoCustomProxy_CheckedChanged(object sender, EventArgs e)
        {
            txtProxyAddress.Enabled = numProxyPort.Enabled = chkBypassLocal.Enabled = rdoCustomProxy.Checked;
        }

        /// <summary>
        /// OK has DialogResult set, so the form closes after this runs. When neither of the other
        /// two choices is checked, the system proxy setting is stored.
        /// </summary>
        void btnOK_Click(object sender, EventArgs e)
        {
            if (rdoNoProxy.Checked)
                settings.ProxyType = ProxyType.NoProxy;
            else if (rdoCustomProxy.Checked)
                settings.ProxyType = ProxyType.CustomProxy;
            else
                settings.ProxyType = ProxyType.DefaultIE;

            settings.ProxyAddress = txtProxyAddress.Text;
            // The box's maximum of 65535 keeps the decimal inside int range for this cast.
            settings.ProxyPort = (int)numProxyPort.Value;
            settings.ProxyBypassForLocal = chkBypassLocal.Checked;
            settings.DesignerUpdate = (UpdateType)cmbDesignerUpdate.SelectedIndex;
        }

        private void InitializeComponent()
        {
            this.grpProxy = new System.Windows.Forms.GroupBox();
            this.rdoDefaultProxy = new System.Windows.Forms.RadioButton();
            this.rdoNoProxy = new System.Windows.Forms.RadioButton();
            this.rdoCustomProxy = new System.Windows.Forms.RadioButton();
            this.lblProxyAddress = new System.Windows.Forms.Label();
            this.txtProxyAddress = new System.Windows.Forms.TextBox();
            this.lblProxyPort = new System.Windows.Forms.Label();
            this.numProxyPort = new System.Windows.Forms.NumericUpDown();
            this.chkBypassLocal = new System.Windows.Forms.CheckBox();
            this.lblDesignerUpdate = new System.Windows.Forms.Label();
            this.cmbDesignerUpdate = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numProxyPort)).BeginInit();
            this.grpProxy.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpProxy
            // 
            this.grpProxy.Controls.Add(this.rdoDefaultProxy);
            this.grpProxy.Controls.Add(this.rdoNoProxy);
            this.grpProxy.Controls.Add(this.rdoCustomProxy);
            this.grpProxy.Controls.Add(this.lblProxyAddress);
            this.grpProxy.Controls.Add(this.txtProxyAddress);
            this.grpProxy.Controls.Add(this.lblProxyPort);
            this.grpProxy.Controls.Add(this.numProxyPort);
            this.grpProxy.Controls.Add(this.chkBypassLocal);
            this.grpProxy.Location = new System.Drawing.Point(12, 12);
            this.grpProxy.Name = "grpProxy";
            this.grpProxy.Size = new System.Drawing.Size(360, 150);
            this.grpProxy.TabIndex = 0;
            this.grpProxy.TabStop = false;
            this.grpProxy.Text = "Proxy";
            // 
            // rdoDefaultProxy
            // 
            this.rdoDefaultProxy.AutoSize = true;
            this.rdoDefaultProxy.Location = new System.Drawing.Point(12, 20);
            this.rdoDefaultProxy.Name = "rdoDefaultProxy";
            this.rdoDefaultProxy.TabIndex = 0;
            this.rdoDefaultProxy.Text = "Use the system's proxy settings";
            // 
            // rdoNoProxy
            // 
            this.rdoNoProxy.AutoSize = true;
            this.rdoNoProxy.Location = new System.Drawing.Point(12, 43);
            this.rdoNoProxy.Name = "rdoNoProxy";
            this.rdoNoProxy.TabIndex = 1;
            this.rdoNoProxy.Text = "No proxy";
            // 
            // rdoCustomProxy
            // 
            this.rdoCustomProxy.AutoSize = true;
            this.rdoCustomProxy.Location = new System.Drawing.Point(12, 66);
            this.rdoCustomProxy.Name = "rdoCustomProxy";
            this.rdoCustomProxy.TabIndex = 2;
            this.rdoCustomProxy.Text = "Use this proxy:";
            this.rdoCustomProxy.CheckedChanged += new System.EventHandler(this.rdoCustomProxy_CheckedChanged);
            // 
            // lblProxyAddress
            // 
            this.lblProxyAddress.AutoSize = true;
            this.lblProxyAddress.Location = new System.Drawing.Point(30, 95);
            this.lblProxyAddress.Name = "lblProxyAddress";
            this.lblProxyAddress.Text = "Address:";
            // 
            // txtProxyAddress
            // 
            this.txtProxyAddress.Location = new System.Drawing.Point(90, 92);
            this.txtProxyAddress.Name = "txtProxyAddress";
            this.txtProxyAddress.Size = new System.Drawing.Size(140, 21);
            this.txtProxyAddress.TabIndex = 3;
            // 
            // lblProxyPort
            // 
            this.lblProxyPort.AutoSize = true;
            this.lblProxyPort.Location = new System.Drawing.Point(246, 95);
            this.lblProxyPort.Name = "lblProxyPort";
            this.lblProxyPort.Text = "Port:";
            // 
            // numProxyPort
            // 
            this.numProxyPort.Location = new System.Drawing.Point(286, 92);
            this.numProxyPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numProxyPort.Name = "numProxyPort";
            this.numProxyPort.Size = new System.Drawing.Size(62, 21);
            this.numProxyPort.TabIndex = 4;
            // 
            // chkBypassLocal
            // 
            this.chkBypassLocal.AutoSize = true;
            this.chkBypassLocal.Location = new System.Drawing.Point(30, 121);
            this.chkBypassLocal.Name = "chkBypassLocal";
            this.chkBypassLocal.TabIndex = 5;
            this.chkBypassLocal.Text = "Bypass the proxy for local addresses";
            // 
            // lblDesignerUpdate
            // 
            this.lblDesignerUpdate.AutoSize = true;
            this.lblDesignerUpdate.Location = new System.Drawing.Point(12, 175);
            this.lblDesignerUpdate.Name = "lblDesignerUpdate";
            this.lblDesignerUpdate.Text = "When a new version of the designer is out:";
            // 
            // cmbDesignerUpdate
            // 
            this.cmbDesignerUpdate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDesignerUpdate.Items.AddRange(new object[] {
            "Install it automatically",
            "Only tell me about it",
            "Do nothing"});
            this.cmbDesignerUpdate.Location = new System.Drawing.Point(12, 193);
            this.cmbDesignerUpdate.Name = "cmbDesignerUpdate";
            this.cmbDesignerUpdate.Size = new System.Drawing.Size(200, 21);
            this.cmbDesignerUpdate.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(216, 230);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(297, 230);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // frmDesignerOptions
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 265);
            this.Controls.Add(this.grpProxy);
            this.Controls.Add(this.lblDesignerUpdate);
            this.Controls.Add(this.cmbDesignerUpdate);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = SystemFonts.MessageBoxFont;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDesignerOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            ((System.ComponentModel.ISupportInitialize)(this.numProxyPort)).EndInit();
            this.grpProxy.ResumeLayout(false);
            this.grpProxy.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
