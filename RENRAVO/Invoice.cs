using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace RENRAVO
{
	/// <summary>
	/// The invoice window: the quote editor as an invoice, made from a quote or a saved invoice.
	/// </summary>
	public class Invoice : System.Windows.Forms.Form
	{
		private ZalsaNor.TSMaterial tsMaterial1;
		private int jobid;
		private bool copycostings;
		private string allcosts = "";
		private string markuppercent = "";
		private string nonvatcosts = "";

		/// <summary>
		/// Both public constructors chain here, so InitializeComponent has created tsMaterial1
		/// before any of its properties are set.
		/// </summary>
		private Invoice(int JobID, bool CopyCostings)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			jobid = JobID;
			copycostings = CopyCostings;
			// Set while constructing, so they are in place before the control's Load event fires
			// when the form is first shown.
			tsMaterial1.IsInvoice = true;
			tsMaterial1.JobID = JobID;
		}

		/// <summary>
		/// An invoice from a quote; CopyCostings lists the quote's costings on it
		/// </summary>
		public Invoice(ClientBase.Quote Quote, bool CopyCostings) : this(Quote.Job.JobID, CopyCostings)
		{
			tsMaterial1.QuoteID = Quote.QuoteID;
			tsMaterial1.CustomerName = Quote.CustomerName;
			tsMaterial1.CustomerID = Quote.Job.Customer.ID;
			tsMaterial1.SiteAddress = Quote.SiteAddress;
			tsMaterial1.Description = Quote.Description;
			tsMaterial1.PType = Quote.PaymentMethod;
			tsMaterial1.Vat = Quote.VatRate.ToString();
			tsMaterial1.Date = DateTime.Now;
			allcosts = Quote.AllCostings.ToString();
			markuppercent = Quote.MarkupPercent.ToString();
			nonvatcosts = Quote.NonVatCosts.ToString();
		}

		/// <summary>
		/// A saved invoice; its costings come from InvoiceCostings
		/// </summary>
		public Invoice(ClientBase.Invoice Invoice, bool CopyCostings) : this(Invoice.Job.JobID, CopyCostings)
		{
			tsMaterial1.InvoiceID = Invoice.ID;
			tsMaterial1.QuoteID = Invoice.QuoteID;
			tsMaterial1.CustomerName = Invoice.CustomerName;
			tsMaterial1.CustomerID = Invoice.CustomerID;
			tsMaterial1.SiteAddress = Invoice.SiteAddress;
			tsMaterial1.Description = Invoice.Description;
			tsMaterial1.PType = Invoice.PaymentMethod;
			tsMaterial1.Vat = Invoice.VatRate.ToString();
			// The DateTime constructor throws if the stored year, month and day do not form a
			// valid date.
			tsMaterial1.Date = new DateTime(Invoice.Year, Invoice.Month, Invoice.Day);
			markuppercent = Invoice.MarkupPercent.ToString();
			nonvatcosts = Invoice.NonVatCosts.ToString();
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
			// Invoice
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(704, 552);
			this.Controls.Add(this.tsMaterial1);
			this.Name = "Invoice";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Invoice";
			this.ResumeLayout(false);

		}
		#endregion

		// after TSMaterial's own Load has filled the markup from the settings and listed the invoice's costings:
		// the quote's costings where asked, the markup, then the non-VAT costs, which work the totals out again
		private void tsMaterial1_Load(object sender, System.EventArgs e)
		{
			if(copycostings)
			{
				// Reads every costing of the job by jobid, not only one quote's; no rows gives an
				// empty array.
				DataTable dt = IO.Data.Access.GetDataSet("SELECT * FROM Costings WHERE jobid=" + jobid, "Costings").Tables[0];
				ClientBase.CostItem[] costings = new ClientBase.CostItem[dt.Rows.Count];
				for(int i = 0; i < costings.Length; i++)
				{
					costings[i] = IO.Data.Access.GetCostingFromRow(dt.Rows[i]);
				}
				tsMaterial1.CostItems = costings;
				// Stays empty for an invoice made from a saved invoice, since only the quote
				// constructor fills allcosts.
				tsMaterial1.AllCosts = allcosts;
			}
			tsMaterial1.MarkupPercent = markuppercent;
			tsMaterial1.NonVatCosts = nonvatcosts;
		}
	}
}
