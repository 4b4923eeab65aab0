/*
 * Shows a fixed dialog where the user types a product key: typing toggles a check mark, and OK
 * validates the key and stores it. Validation goes through the native IsKeyValid export, whose
 * integer result is cast to ProductKeyType. Beta is folded into Express, and keys under 28
 * characters are never passed to the native call. Keys that rank above Express are written under
 * SOFTWARE\norleVo in the current user hive, and the static GetProductType() reads them back,
 * checking the current user before the local machine.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Win32;

using norleVo.Designer.Properties;

namespace norleVo.Designer
{
	/// <summary>
	/// norleVo Pro key form
	/// </summary>
	public class frmProductKey : Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblProductTitle;
		private System.Windows.Forms.PictureBox picKey;
		private System.Windows.Forms.TextBox txtProductKey;
		private System.Windows.Forms.Button btnOK;
		private wyDay.Controls.LinkLabel2 linkWebsite;
		private System.Windows.Forms.PictureBox picCheck;
		private wyDay.Controls.MLLabel lblDescription;

		/// <summary>
		/// Set only by btnOK_Click, and only when the key has at least 28 characters; otherwise it
		/// keeps its prior value.
		/// </summary>
		public ProductKeyType CurrentPKeyType;

		private ProductKeyType keyType;

		public const string norleVoProfLearnMore = "http://vendor.example/product/";
		public const string norleVoBuyWebsite = "https://vendor.example/product/buy/";
		#region Validate Key.dll
		[DllImport(@"pverify.dll", CharSet=CharSet.Ansi)]
		public static extern int IsKeyValid(string key);
		#endregion Key.dll

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblProductTitle = new System.Windows.Forms.Label();
			this.txtProductKey = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.picCheck = new System.Windows.Forms.PictureBox();
			this.linkWebsite = new wyDay.Controls.LinkLabel2();
			this.lblDescription = new wyDay.Controls.MLLabel();
			this.picKey = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.picCheck)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picKey)).BeginInit();
			this.SuspendLayout();
			// 
			// lblProductTitle
			// 
			this.lblProductTitle.AutoSize = true;
			this.lblProductTitle.Location = new System.Drawing.Point(56, 9);
			this.lblProductTitle.Name = "lblProductTitle";
			this.lblProductTitle.Size = new System.Drawing.Size(65, 13);
			this.lblProductTitle.TabIndex = 0;
			this.lblProductTitle.Text = "Product Key";
			// 
			// txtProductKey
			// 
			this.txtProductKey.Location = new System.Drawing.Point(56, 58);
			this.txtProductKey.Name = "txtProductKey";
			this.txtProductKey.Size = new System.Drawing.Size(232, 21);
			this.txtProductKey.TabIndex = 2;
			this.txtProductKey.TextChanged += new System.EventHandler(this.txtProductKey_TextChanged);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(221, 90);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(67, 23);
			this.btnOK.TabIndex = 25;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// picCheck
			// 
			this.picCheck.BackgroundImage = global::norleVo.Designer.Properties.Resources.check;
			this.picCheck.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.picCheck.Location = new System.Drawing.Point(294, 58);
			this.picCheck.Name = "picCheck";
			this.picCheck.Size = new System.Drawing.Size(16, 16);
			this.picCheck.TabIndex = 28;
			this.picCheck.TabStop = false;
			this.picCheck.Visible = false;
			// 
			// linkWebsite
			// 
			this.linkWebsite.ForeColor = System.Drawing.Color.FromArgb(0, 102, 204);
			this.linkWebsite.Location = new System.Drawing.Point(12, 95);
			this.linkWebsite.Name = "linkWebsite";
			this.linkWebsite.Size = new System.Drawing.Size(139, 14);
			this.linkWebsite.TabIndex = 27;
			this.linkWebsite.Text = "Buy norleVo Professional";
			this.linkWebsite.Click += new System.EventHandler(this.linkWebsite_LinkClicked);
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(56, 28);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(232, 26);
			this.lblDescription.TabIndex = 29;
			this.lblDescription.Text = "Enter your product key to enable the norleVo Professional features:";
			// 
			// picKey
			// 
			this.picKey.BackgroundImage = global::norleVo.Designer.Properties.Resources.register_48;
			this.picKey.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.picKey.Location = new System.Drawing.Point(2, 6);
			this.picKey.Name = "picKey";
			this.picKey.Size = new System.Drawing.Size(48, 48);
			this.picKey.TabIndex = 1;
			this.picKey.TabStop = false;
			// 
			// frmProductKey
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(314, 121);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.picCheck);
			this.Controls.Add(this.linkWebsite);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtProductKey);
			this.Controls.Add(this.picKey);
			this.Controls.Add(this.lblProductTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProductKey";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Enter Product Key";
			((System.ComponentModel.ISupportInitialize)(this.picCheck)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picKey)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#region Variables

		private bool isBeta;

		#endregion Variables

		#region Products

		public bool IsBeta
		{
			get { return isBeta; }
			set {
				isBeta = value;
			}
		}

		public ProductKeyType KeyType
		{
			get { return keyType; }
		}
		#endregion Products

		public frmProductKey()
		{
			// Assigned before InitializeComponent so child controls inherit the message-box font
			// and AutoScaleMode.Font scales from it.
			Font = SystemFonts.MessageBoxFont;

			InitializeComponent();
			
			lblProductTitle.Font = new Font(Font, FontStyle.Bold);

			//resize and relocate these controls to where we want them
			picKey.Size = new Size(48,48);
			picKey.Location = new Point(5,5);

			lblProductTitle.Location = new Point(picKey.Right + 5, 5);

			lblDescription.Location = new Point(picKey.Right + 5, lblProductTitle.Bottom + 5);

			txtProductKey.Location = new Point(lblProductTitle.Left, lblDescription.Bottom + 5);

			btnOK.Location = new Point(txtProductKey.Right - btnOK.Width, txtProductKey.Bottom + 5);

			//size and locate the green check mark
			picCheck.Size = new Size(16,16);
			picCheck.Location = new Point(txtProductKey.Right + 5, txtProductKey.Top);

			//place the website link
			linkWebsite.Location = new Point(15, btnOK.Bottom - linkWebsite.Height);
			
			// Adds the non-client border (Width minus client width) to the content extents, so the
			// client area ends 5 px right of the check mark and 10 px below OK.
			Size = new Size(Width - ClientRectangle.Width + picCheck.Right + 5, Height - ClientRectangle.Height + btnOK.Bottom + 10);
		}

		#region Events
		private void btnOK_Click(object sender, EventArgs e)
		{
			// Shorter keys skip validation entirely; the dialog closes either way, since btnOK is
			// both the accept and cancel button.
			if (txtProductKey.Text.Length >= 28)
			{
				CurrentPKeyType = GetProductType(txtProductKey.Text);

				if (CurrentPKeyType > ProductKeyType.Express)
					RegisterProduct(txtProductKey.Text);
			}
			Close();
		}

		private void linkWebsite_LinkClicked(object sender, EventArgs e)
		{
			Process.Start(frmProductKey.norleVoBuyWebsite);
		}

		private void txtProductKey_TextChanged(object sender, EventArgs e)
		{
			// Applies the same test as btnOK_Click, so the check mark appears exactly when OK
			// would register the key; the native validator runs on each keystroke once 28
			// characters are reached.
			picCheck.Visible = (txtProductKey.Text.Length >= 28) && (GetProductType(txtProductKey.Text) > ProductKeyType.Express);
		}
		#endregion Events

		#region Static Methods
		/// <summary>
		/// Null or short keys return Express without calling the native check, and a Beta result is
		/// also returned as Express, so neither counts as registrable.
		/// </summary>
		private static ProductKeyType GetProductType(string key)
		{
			ProductKeyType type = ProductKeyType.Express;

			//validate the key
			if (key !=null && key.Length >= 28)
				type = (ProductKeyType)IsKeyValid(key);

			//if it is a "beta" key, change it into the express
            if (type == ProductKeyType.Beta)
                type = ProductKeyType.Express;

			return type;
		}

		/// <summary>
		/// Any exception, such as reading a missing subkey, makes the result Express.
		/// </summary>
		public static ProductKeyType GetProductType()
		{
			try
			{
				//the currentUser (more specific) keys have priority
				ProductKeyType result = GetProductType((string)Registry.CurrentUser.OpenSubKey("SOFTWARE\\norleVo").GetValue("Product Key", null));
				// LocalMachine is consulted only when the current-user key yields Express.
				if (result == ProductKeyType.Express)
					return GetProductType((string)Registry.LocalMachine.OpenSubKey("SOFTWARE\\norleVo").GetValue("Product Key", null));
				else
					return result;
			}
			catch (Exception)
			{
				return ProductKeyType.Express;
			}
		}

		public static void RegisterProduct(string ProductKey)
		{
			try
			{
				// CreateSubKey opens the key or creates it, and the key is written only to the
				// current-user hive, which GetProductType() checks first.
				Registry.CurrentUser.CreateSubKey("SOFTWARE\\norleVo").SetValue("Product Key", ProductKey, RegistryValueKind.String);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Failed to register the product. Full error: \r\n\r\n" + ex.Message, "Registration failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion Static Methods
	}
}
