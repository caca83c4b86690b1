using System;
using System.Drawing;
using System.Windows.Forms;

namespace RENRAVO
{
	/// <summary>
	/// The quote window: the quote editor for a job, or a saved quote.
	/// </summary>
	public class Quote : System.Windows.Forms.Form
	{
		private ZalsaNor.TSMaterial tsMaterial1;
		/// <summary>
		/// An empty string means no saved quote. Only the saved-quote constructor sets this and
		/// nonvatcosts, and tsMaterial1_Load tests it.
		/// </summary>
		private string markuppercent = "";
		private string nonvatcosts = "";

		public Quote()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			tsMaterial1.IsInvoice = false;
			tsMaterial1.Date = DateTime.Now;
			// A new quote starts with DateTime.MinValue as its valid-to date. The saved-quote
			// constructor replaces it with ValidTill.
			tsMaterial1.ValidToDate = DateTime.MinValue;
			// A new quote takes the current settings rate. A saved quote overrides it with its own
			// VatRate.
			tsMaterial1.Vat = IO.Data.ApplicationSettings.Get().VAT.ToString();
		}

		public Quote(ClientBase.Job Job) : this()
		{
			tsMaterial1.JobID = Job.JobID;
			tsMaterial1.CustomerName = Job.Customer.Name;
			tsMaterial1.CustomerID = Job.Customer.ID;
			tsMaterial1.SiteAddress = Job.SiteAddress;
			tsMaterial1.Description = Job.Description;
		}

		/// <summary>
		/// Runs the job constructor first, then overwrites name, site address and description with
		/// the copies saved on the quote.
		/// </summary>
		public Quote(ClientBase.Quote Quote) : this(Quote.Job)
		{
			tsMaterial1.QuoteID = Quote.QuoteID;
			tsMaterial1.CustomerName = Quote.CustomerName;
			tsMaterial1.SiteAddress = Quote.SiteAddress;
			tsMaterial1.Description = Quote.Description;
			// Throws ArgumentOutOfRangeException if the stored parts don't form a valid date.
			tsMaterial1.Date = new DateTime(Quote.Year, Quote.Month, Quote.Day);
			tsMaterial1.ValidToDate = Quote.ValidTill;
			tsMaterial1.PType = Quote.PaymentMethod;
			tsMaterial1.Vat = Quote.VatRate.ToString();
			markuppercent = Quote.MarkupPercent.ToString();
			nonvatcosts = Quote.NonVatCosts.ToString();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tsMaterial1 = new ZalsaNor.TSMaterial();
			this.SuspendLayout();
			// 
			// tsMaterial1
			// 
			this.tsMaterial1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tsMaterial1.Location = new System.Drawing.Point(0, 0);
			this.tsMaterial1.Name = "tsMaterial1";
			this.tsMaterial1.Size = new System.Drawing.Size(704, 552);
			this.tsMaterial1.TabIndex = 0;
			this.tsMaterial1.Load += new System.EventHandler(this.tsMaterial1_Load);
			// 
			// Quote
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(704, 552);
			this.Controls.Add(this.tsMaterial1);
			this.Name = "Quote";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Quote";
			this.ResumeLayout(false);

		}
		#endregion

		// after TSMaterial's own Load has filled the markup from the settings and listed the costings:
		// the saved quote's markup, then its non-VAT costs, which work the totals out again
		private void tsMaterial1_Load(object sender, System.EventArgs e)
		{
			if(markuppercent != "")
			{
				tsMaterial1.MarkupPercent = markuppercent;
				tsMaterial1.NonVatCosts = nonvatcosts;
			}
		}
	}
}
