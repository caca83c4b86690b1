
/*
 * Holds one invoice: its own ID, the customer and quote IDs, a linked Job, site and customer text,
 * a date kept as separate day, month and year numbers, a payment method and a set of money
 * figures. The figures (all costings, markup, VAT, non-VAT costs and quote total) are plain stored
 * values that no code here derives from one another, so callers must keep them consistent. Neither
 * constructor sets any field.
 */
namespace ClientBase {
	public class Invoice {
		public double NonVatCosts {
			get{ return nonvatcosts;}
			set{ nonvatcosts = value;}
		}
		private Job job;
		public int ID {
			get{ return invoiceid; }
			set{ invoiceid = value; }
		}
		public int QuoteID{
			get{ return quoteid;}
			set{ quoteid = value;}
		}
		public int CustomerID {
			get{ return customerid; }
			set{ customerid = value;}
		}
		/// <summary>
		/// The invoice ID starts at -1, while the quote and customer IDs start at zero.
		/// </summary>
		private int invoiceid = -1;
		private int quoteid;
		public double VatRate {
			get{ return vatrate; }
			set{ vatrate = value; }
		}
		public double QuoteTotal{
			get{return quotetotal;}
			set{quotetotal = value;}
		}
		private string description;
		/// <summary>
		/// An unset payment method reads as PaymentType.Full, because Full is the enum's zero
		/// value.
		/// </summary>
		private PaymentType paymentmethod;


		private string custname;
		private string siteaddress;
		/// <summary>
		/// The date is kept as three separate integers with no range checks, so a value such as day
		/// 31 of month 2 is accepted as it is.
		/// </summary>
		private int day;
		private int month;
		private int year;
		private double vatcost;
		private double allcostings;
		private double markupcost;
		private double markuppercent;
		private double quotetotal;
		private double vatrate;
		private double nonvatcosts;
		private int customerid;


		#region Properties
		
		public double MarkupPercent {
			get{ return markuppercent;}
			set{ markuppercent = value;}
		}
		public double MarkupCost {
			get{ return markupcost;}
			set{ markupcost = value;}
		}

		public double AllCostings {
			get{ return allcostings;}
			set{ allcostings = value;}
		}

		public double VatCost {
			get{ return vatcost;}
			set{ vatcost = value;}
		}


		public int Day {
			get{ return day;}
			set{ day = value;}
		}
		public int Month {
			get{ return month;}
			set{ month = value;}
		}

		public int Year {
			get{ return year;}
			set{ year = value;}
		}


		public string SiteAddress {
			get{ return siteaddress;}
			set{siteaddress = value;}
		}

		public string CustomerName {
			get{ return custname;}
			set{ custname = value;}
		}
		public PaymentType PaymentMethod {
			get{ return paymentmethod;}
			set{ paymentmethod = value;}
		}

		public string Description {
			get{ return description;}
			set{ description = value;}
		}


		public Job Job {
			get{ return job;}
			set{ job = value;}
		}


		#endregion


		public Invoice(Quote Quote) {

		}
		public Invoice() {

		}
	}
}
