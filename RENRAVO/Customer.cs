/*
 * A fixed dialog for one customer's contact details. The parameterless constructor opens it blank;
 * the other fills the six text boxes from a ClientBase.Customer and remembers its ID. Save builds
 * a new ClientBase.Customer from the boxes and the remembered ID, passes it to
 * IO.Data.Access.SaveCustomer and closes with DialogResult.OK. Cancel closes through the button's
 * own DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RENRAVO
{
	/// <summary>
	/// The customer dialog: a new customer, or a saved one to edit.
	/// </summary>
	public class Customer : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblSurName;
		private System.Windows.Forms.Label lblInitial;
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.Label lblTelephone;
		private System.Windows.Forms.Label lblMobile;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.TextBox txtSurName;
		private System.Windows.Forms.TextBox txtInitial;
		private System.Windows.Forms.TextBox txtAddress;
		private System.Windows.Forms.TextBox txtTelephone;
		private System.Windows.Forms.TextBox txtMobile;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Stays -1 unless the editing constructor sets it, and is passed unchanged to
		/// SaveCustomer.
		/// </summary>
		private int customerid = -1;

		public Customer()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The call to this() runs InitializeComponent first, so the text boxes exist before they
		/// are filled.
		/// </summary>
		public Customer(ClientBase.Customer Customer) : this()
		{
			customerid = Customer.ID;
			txtSurName.Text = Customer.Name;
			txtInitial.Text = Customer.Initial;
			txtAddress.Text = Customer.Address;
			txtTelephone.Text = Customer.Telephone;
			txtMobile.Text = Customer.Mobile;
			txtEmail.Text = Customer.Email;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblSurName = new System.Windows.Forms.Label();
			this.lblInitial = new System.Windows.Forms.Label();
			this.lblAddress = new System.Windows.Forms.Label();
			this.lblTelephone = new System.Windows.Forms.Label();
			this.lblMobile = new System.Windows.Forms.Label();
			this.lblEmail = new System.Windows.Forms.Label();
			this.txtSurName = new System.Windows.Forms.TextBox();
			this.txtInitial = new System.Windows.Forms.TextBox();
			this.txtAddress = new System.Windows.Forms.TextBox();
			this.txtTelephone = new System.Windows.Forms.TextBox();
			this.txtMobile = new System.Windows.Forms.TextBox();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblSurName
			// 
			this.lblSurName.Location = new System.Drawing.Point(16, 16);
			this.lblSurName.Name = "lblSurName";
			this.lblSurName.Size = new System.Drawing.Size(80, 20);
			this.lblSurName.Text = "Surname:";
			// 
			// lblInitial
			// 
			this.lblInitial.Location = new System.Drawing.Point(16, 44);
			this.lblInitial.Name = "lblInitial";
			this.lblInitial.Size = new System.Drawing.Size(80, 20);
			this.lblInitial.Text = "Initial:";
			// 
			// lblAddress
			// 
			this.lblAddress.Location = new System.Drawing.Point(16, 72);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(80, 20);
			this.lblAddress.Text = "Address:";
			// 
			// lblTelephone
			// 
			this.lblTelephone.Location = new System.Drawing.Point(16, 156);
			this.lblTelephone.Name = "lblTelephone";
			this.lblTelephone.Size = new System.Drawing.Size(80, 20);
			this.lblTelephone.Text = "Telephone:";
			// 
			// lblMobile
			// 
			this.lblMobile.Location = new System.Drawing.Point(16, 184);
			this.lblMobile.Name = "lblMobile";
			this.lblMobile.Size = new System.Drawing.Size(80, 20);
			this.lblMobile.Text = "Mobile:";
			// 
			// lblEmail
			// 
			this.lblEmail.Location = new System.Drawing.Point(16, 212);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(80, 20);
			this.lblEmail.Text = "Email:";
			// 
			// txtSurName
			// 
			this.txtSurName.Location = new System.Drawing.Point(104, 16);
			this.txtSurName.Name = "txtSurName";
			this.txtSurName.Size = new System.Drawing.Size(240, 20);
			this.txtSurName.TabIndex = 0;
			// 
			// txtInitial
			// 
			this.txtInitial.Location = new System.Drawing.Point(104, 44);
			this.txtInitial.Name = "txtInitial";
			this.txtInitial.Size = new System.Drawing.Size(48, 20);
			this.txtInitial.TabIndex = 1;
			// 
			// txtAddress
			// 
			this.txtAddress.AcceptsReturn = true;
			this.txtAddress.Location = new System.Drawing.Point(104, 72);
			this.txtAddress.Multiline = true;
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.Size = new System.Drawing.Size(240, 76);
			this.txtAddress.TabIndex = 2;
			// 
			// txtTelephone
			// 
			this.txtTelephone.Location = new System.Drawing.Point(104, 156);
			this.txtTelephone.Name = "txtTelephone";
			this.txtTelephone.Size = new System.Drawing.Size(160, 20);
			this.txtTelephone.TabIndex = 3;
			// 
			// txtMobile
			// 
			this.txtMobile.Location = new System.Drawing.Point(104, 184);
			this.txtMobile.Name = "txtMobile";
			this.txtMobile.Size = new System.Drawing.Size(160, 20);
			this.txtMobile.TabIndex = 4;
			// 
			// txtEmail
			// 
			this.txtEmail.Location = new System.Drawing.Point(104, 212);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(240, 20);
			this.txtEmail.TabIndex = 5;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(168, 248);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(80, 24);
			this.btnSave.TabIndex = 6;
			this.btnSave.Text = "&Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(264, 248);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "&Cancel";
			// 
			// Customer
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(362, 288);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.txtEmail);
			this.Controls.Add(this.txtMobile);
			this.Controls.Add(this.txtTelephone);
			this.Controls.Add(this.txtAddress);
			this.Controls.Add(this.txtInitial);
			this.Controls.Add(this.txtSurName);
			this.Controls.Add(this.lblEmail);
			this.Controls.Add(this.lblMobile);
			this.Controls.Add(this.lblTelephone);
			this.Controls.Add(this.lblAddress);
			this.Controls.Add(this.lblInitial);
			this.Controls.Add(this.lblSurName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Customer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Customer";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Save is the form's AcceptButton, so Enter in most boxes saves; the multiline address box
		/// accepts Enter as a new line instead.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			ClientBase.Customer c = new ClientBase.Customer(customerid, txtSurName.Text, txtInitial.Text,
				txtAddress.Text, txtTelephone.Text, txtMobile.Text, txtEmail.Text);

			// Saving comes before DialogResult is set, so an exception from SaveCustomer leaves
			// the dialog without an OK result.
			IO.Data.Access.SaveCustomer(c);
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
