/*
 * Holds one job: its ID, site address, description, a date and the customer it belongs to. Each
 * property stores and returns its field unchanged.
 */
using System;

namespace ClientBase {
	public class Job {
		private int jobid;
		private string siteaddress;
		/// <summary>
		/// Until Date is set, it reads as DateTime.MinValue.
		/// </summary>
		private DateTime dt;
		private string description;
		private Customer customer;


		public Job() {

		}
		#region Properties

		public Customer Customer {
			get{ return customer;}
			set{ customer = value;}
		}


		public string Description {
			get{ return description;}
			set{ description = value;}
		}
		public DateTime Date {
			get{ return dt;}
			set{ dt = value;}
		}
		public string SiteAddress {
			get{ return siteaddress;}
			set{siteaddress = value;}
		}
		public int JobID {
			get{ return jobid;}
			set{jobid = value;}
		}

		#endregion

	}
}
