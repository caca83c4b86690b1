/*
 * Holds one quote for a job: its ID, a valid-till date, site and customer text, a date kept as
 * separate day, month and year numbers, a payment method and the money figures. The figures are
 * the costings, markup amount and percent, VAT rate and cost, non-VAT costs and the total. As in
 * Invoice, the figures are only stored and never derived from one another here. A quote is built
 * either from an existing Job or empty, in which case Job stays null until it is set.
 */
using System;
namespace ClientBase {
	public class Quote {
		private Job job;
		private string description;
		private PaymentType paymentmethod;
		private string custname;
		private string siteaddress;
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
		private int quoteid;
		/// <summary>
		/// Until ValidTill is set, it reads as DateTime.MinValue.
		/// </summary>
		private DateTime validtill;

		#region Properties
		public double NonVatCosts {
			get{ return nonvatcosts;}
			set{ nonvatcosts = value;}
		}

		public DateTime ValidTill {
			get{ return validtill;}
			set{ validtill = value;}
		}
		public double VatRate {
			get{ return vatrate; }
			set{ vatrate = value; }
		}
		public double QuoteTotal{
			get{return quotetotal;}
			set{quotetotal = value;}
		}

		public int QuoteID{
			get{ return quoteid;}
			set{ quoteid = value;}
		}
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
		/// <summary>
		/// Stores the given Job reference as it is, so the quote and any other holder share the
		/// same Job object; a null argument is kept as null.
		/// </summary>
		public Quote(Job Job) {
			job = Job;
		}

		public Quote() {

		}

	}
}
