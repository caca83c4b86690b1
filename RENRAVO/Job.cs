/*
 * A fixed dialog for a job that belongs to one customer. The designer leaves Save disabled, and
 * only the customer constructor enables it and shows the customer's name. The job constructor
 * chains through that constructor, then fills the site address, description, date and job ID. Save
 * builds a ClientBase.Job from these fields, passes it to IO.Data.Access.SaveJob and closes with
 * OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RENRAVO
{
	/// <summary>
	/// The job dialog: a new job for a customer, or a saved job to edit.
	/// </summary>
	public class Job : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblCustomerName;
		private System.Windows.Forms.Label lblCustomer;
		private System.Windows.Forms.Label lblSiteAddress;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.TextBox txtSiteAddress;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.DateTimePicker dtDate;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;
		private ClientBase.Customer customer;
		/// <summary>
		/// Stays -1 unless the job constructor sets it; it is copied into the saved job unchanged.
		/// </summary>
		private int jobid = -1;

		public Job()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public Job(ClientBase.Customer Customer) : this()
		{
			customer = Customer;
			lblCustomerName.Text = Customer.Name;
			btnSave.Enabled = true;
		}

		/// <summary>
		/// Chaining to this(Job.Customer) sets the customer and enables Save before the job's own
		/// fields replace the empty defaults.
		/// </summary>
		public Job(ClientBase.Job Job) : this(Job.Customer)
		{
			jobid = Job.JobID;
			txtSiteAddress.Text = Job.SiteAddress;
			txtDescription.Text = Job.Description;
			dtDate.Value = Job.Date;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblCustomer = new System.Windows.Forms.Label();
			this.lblCustomerName = new System.Windows.Forms.Label();
			this.lblSiteAddress = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblDate = new System.Windows.Forms.Label();
			this.txtSiteAddress = new System.Windows.Forms.TextBox();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.dtDate = new System.Windows.Forms.DateTimePicker();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblCustomer
			// 
			this.lblCustomer.Location = new System.Drawing.Point(16, 16);
			this.lblCustomer.Name = "lblCustomer";
			this.lblCustomer.Size = new System.Drawing.Size(88, 20);
			this.lblCustomer.Text = "Customer:";
			// 
			// lblCustomerName
			// 
			this.lblCustomerName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCustomerName.Location = new System.Drawing.Point(112, 16);
			this.lblCustomerName.Name = "lblCustomerName";
			this.lblCustomerName.Size = new System.Drawing.Size(240, 20);
			this.lblCustomerName.Text = "No Customer Selected";
			// 
			// lblSiteAddress
			// 
			this.lblSiteAddress.Location = new System.Drawing.Point(16, 44);
			this.lblSiteAddress.Name = "lblSiteAddress";
			this.lblSiteAddress.Size = new System.Drawing.Size(88, 20);
			this.lblSiteAddress.Text = "Site Address:";
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(16, 128);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(88, 20);
			this.lblDescription.Text = "Description:";
			// 
			// lblDate
			// 
			this.lblDate.Location = new System.Drawing.Point(16, 212);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(88, 20);
			this.lblDate.Text = "Date:";
			// 
			// txtSiteAddress
			// 
			this.txtSiteAddress.AcceptsReturn = true;
			this.txtSiteAddress.Location = new System.Drawing.Point(112, 44);
			this.txtSiteAddress.Multiline = true;
			this.txtSiteAddress.Name = "txtSiteAddress";
			this.txtSiteAddress.Size = new System.Drawing.Size(240, 76);
			this.txtSiteAddress.TabIndex = 0;
			// 
			// txtDescription
			// 
			this.txtDescription.AcceptsReturn = true;
			this.txtDescription.Location = new System.Drawing.Point(112, 128);
			this.txtDescription.MaxLength = 255;
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(240, 76);
			this.txtDescription.TabIndex = 1;
			// 
			// dtDate
			// 
			this.dtDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtDate.Location = new System.Drawing.Point(112, 212);
			this.dtDate.Name = "dtDate";
			this.dtDate.Size = new System.Drawing.Size(120, 20);
			this.dtDate.TabIndex = 2;
			// 
			// btnSave
			// 
			this.btnSave.Enabled = false;
			this.btnSave.Location = new System.Drawing.Point(176, 248);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(80, 24);
			this.btnSave.TabIndex = 3;
			this.btnSave.Text = "&Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(272, 248);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "&Cancel";
			// 
			// Job
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(370, 288);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.dtDate);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.txtSiteAddress);
			this.Controls.Add(this.lblDate);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.lblSiteAddress);
			this.Controls.Add(this.lblCustomerName);
			this.Controls.Add(this.lblCustomer);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Job";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Job";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			ClientBase.Job j = new ClientBase.Job();
			// This assigns the same customer object that was passed to the constructor, not a
			// copy.
			j.Customer = customer;
			j.JobID = jobid;
			j.SiteAddress = txtSiteAddress.Text;
			j.Description = txtDescription.Text;
			j.Date = dtDate.Value;

			IO.Data.Access.SaveJob(j);
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
