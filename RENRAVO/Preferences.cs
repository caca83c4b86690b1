/*
 * A fixed dialog for the company's name, address, telephone, VAT number and VAT rate. Its text
 * boxes are public, and the constructor reads no settings, so a caller must fill the boxes before
 * showing the dialog. OK loads the current ApplicationSettings, overwrites them from the boxes,
 * saves them and closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RENRAVO
{
	/// <summary>
	/// The preferences dialog: the company's details and the VAT rate, kept in the settings.
	/// </summary>
	public class Preferences : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblCompanyName;
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.Label lblTel;
		private System.Windows.Forms.Label lblVatNo;
		private System.Windows.Forms.Label lblVatRate;
		public System.Windows.Forms.TextBox txtCompanyName;
		public System.Windows.Forms.TextBox txtAddress;
		public System.Windows.Forms.TextBox txtTel;
		public System.Windows.Forms.TextBox txtVatNo;
		public System.Windows.Forms.TextBox txtVatRate;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public Preferences()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblCompanyName = new System.Windows.Forms.Label();
			this.lblAddress = new System.Windows.Forms.Label();
			this.lblTel = new System.Windows.Forms.Label();
			this.lblVatNo = new System.Windows.Forms.Label();
			this.lblVatRate = new System.Windows.Forms.Label();
			this.txtCompanyName = new System.Windows.Forms.TextBox();
			this.txtAddress = new System.Windows.Forms.TextBox();
			this.txtTel = new System.Windows.Forms.TextBox();
			this.txtVatNo = new System.Windows.Forms.TextBox();
			this.txtVatRate = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblCompanyName
			// 
			this.lblCompanyName.Location = new System.Drawing.Point(16, 16);
			this.lblCompanyName.Name = "lblCompanyName";
			this.lblCompanyName.Size = new System.Drawing.Size(96, 20);
			this.lblCompanyName.Text = "Company Name:";
			// 
			// lblAddress
			// 
			this.lblAddress.Location = new System.Drawing.Point(16, 44);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(96, 20);
			this.lblAddress.Text = "Address:";
			// 
			// lblTel
			// 
			this.lblTel.Location = new System.Drawing.Point(16, 128);
			this.lblTel.Name = "lblTel";
			this.lblTel.Size = new System.Drawing.Size(96, 20);
			this.lblTel.Text = "Telephone:";
			// 
			// lblVatNo
			// 
			this.lblVatNo.Location = new System.Drawing.Point(16, 156);
			this.lblVatNo.Name = "lblVatNo";
			this.lblVatNo.Size = new System.Drawing.Size(96, 20);
			this.lblVatNo.Text = "VAT No:";
			// 
			// lblVatRate
			// 
			this.lblVatRate.Location = new System.Drawing.Point(16, 184);
			this.lblVatRate.Name = "lblVatRate";
			this.lblVatRate.Size = new System.Drawing.Size(96, 20);
			this.lblVatRate.Text = "VAT Rate (%):";
			// 
			// txtCompanyName
			// 
			this.txtCompanyName.Location = new System.Drawing.Point(120, 16);
			this.txtCompanyName.Name = "txtCompanyName";
			this.txtCompanyName.Size = new System.Drawing.Size(240, 20);
			this.txtCompanyName.TabIndex = 0;
			// 
			// txtAddress
			// 
			this.txtAddress.AcceptsReturn = true;
			this.txtAddress.Location = new System.Drawing.Point(120, 44);
			this.txtAddress.Multiline = true;
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.Size = new System.Drawing.Size(240, 76);
			this.txtAddress.TabIndex = 1;
			// 
			// txtTel
			// 
			this.txtTel.Location = new System.Drawing.Point(120, 128);
			this.txtTel.Name = "txtTel";
			this.txtTel.Size = new System.Drawing.Size(160, 20);
			this.txtTel.TabIndex = 2;
			// 
			// txtVatNo
			// 
			this.txtVatNo.Location = new System.Drawing.Point(120, 156);
			this.txtVatNo.Name = "txtVatNo";
			this.txtVatNo.Size = new System.Drawing.Size(160, 20);
			this.txtVatNo.TabIndex = 3;
			// 
			// txtVatRate
			// 
			this.txtVatRate.Location = new System.Drawing.Point(120, 184);
			this.txtVatRate.Name = "txtVatRate";
			this.txtVatRate.Size = new System.Drawing.Size(56, 20);
			this.txtVatRate.TabIndex = 4;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(184, 220);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(280, 220);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "&Cancel";
			// 
			// Preferences
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(378, 260);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtVatRate);
			this.Controls.Add(this.txtVatNo);
			this.Controls.Add(this.txtTel);
			this.Controls.Add(this.txtAddress);
			this.Controls.Add(this.txtCompanyName);
			this.Controls.Add(this.lblVatRate);
			this.Controls.Add(this.lblVatNo);
			this.Controls.Add(this.lblTel);
			this.Controls.Add(this.lblAddress);
			this.Controls.Add(this.lblCompanyName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Preferences";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Preferences";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			IO.Data.ApplicationSettings s = IO.Data.ApplicationSettings.Get();
			s.Company = txtCompanyName.Text;
			// Lines gives one array element for each line of the multiline address box.
			s.CompanyAddress = txtAddress.Lines;
			s.Telephone = txtTel.Text;
			s.VatNo = txtVatNo.Text;
			// A rate that does not parse as a number, such as an empty box or "abc", is skipped,
			// so the stored VAT keeps its old value while the other fields are still saved.
			if(CyneVio.TSLogic.IsNumeric(txtVatRate.Text.Trim()))
			{
				// Trim is applied here as in the check above, so " 17.5 " passes the check and
				// parses as 17.5.
				s.VAT = double.Parse(txtVatRate.Text.Trim());
			}
			s.Save(s);

			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
