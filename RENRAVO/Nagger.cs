using System;
using System.Drawing;
using System.Windows.Forms;

namespace RENRAVO
{
	/// <summary>
	/// The notice shown at every start: this copy is a trial copy.
	/// </summary>
	public class Nagger : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblNotice;
		private System.Windows.Forms.Button btnOK;

		/// <summary>
		/// Holds only a fixed notice. OK is both its button and its accept button, so Enter or a
		/// click closes it with DialogResult.OK.
		/// </summary>
		public Nagger()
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
			this.lblNotice = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblNotice
			// 
			this.lblNotice.Location = new System.Drawing.Point(16, 16);
			this.lblNotice.Name = "lblNotice";
			this.lblNotice.Size = new System.Drawing.Size(296, 56);
			this.lblNotice.TabIndex = 0;
			this.lblNotice.Text = "This is a trial copy of Customer Database dotnet.";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(120, 80);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// Nagger
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(328, 118);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblNotice);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Nagger";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Customer Database dotnet - Trial Copy";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
