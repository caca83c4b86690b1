/*
 * Holds one cost record for a job, made of four parallel line items (a text item, an amount, an
 * item cost and a total cost for each), plus a cost index and labour, travel and overall cost
 * figures. Nothing in the class computes one value from another: every property stores and returns
 * exactly what a caller sets. Any figure that should follow from others, such as a labour cost
 * from hours and rate, has to be filled in by the caller.
 */
namespace ClientBase {
	public class CostItem {
		/// <summary>
		/// The four item strings start as empty strings rather than null, so reading an unset item
		/// gives "".
		/// </summary>
		private string item1 = "";
		private string item2 = "";
		private string item3 = "";
		private string item4 = "";
		private double amount1 = 0.0;
		private double amount2 = 0.0;
		private double amount3 = 0.0;
		private double amount4 = 0.0;
		private double itemcost1 = 0.0;
		private double itemcost2 = 0.0;
		private double itemcost3 = 0.0;
		private double itemcost4 = 0.0;
		private double totalcost1 = 0.0;
		private double totalcost2 = 0.0;
		private double totalcost3 = 0.0;
		private double totalcost4 = 0.0;
		/// <summary>
		/// JobID and CostIndex both start at zero, so an unset record looks the same as one
		/// assigned to job 0 at index 0.
		/// </summary>
		private int jobid = 0;
		private int costindex = 0;
		private double labourhours = 0.0;
		
		private double hourlyrate = 0.0;
		private double labourcost = 0.0;
		private double travelhours = 0.0;
		private double travelperhour = 0.0;
		private double travelcost = 0.0;
		private double totalcost = 0.0;


		public CostItem(){
		}

		#region Properties

		public double TravelCostPerHour {
			get{ return travelperhour; }
			set{ travelperhour = value;}
		}
		public double TravelHours {
			get{ return travelhours; }
			set{ travelhours = value; }
		}
		public double HourlyRate {
			get{ return hourlyrate; }
			set{ hourlyrate = value; }
		}
		public int CostIndex {
			get{ return costindex; }
			set{ costindex = value; }
		}
		public int JobID {
			get{ return jobid; }
			set{ jobid = value; }
		}
		public double LabourHours {
			get{ return labourhours; }
			set{ labourhours = value; }
		}
		public double TravelCost {
			get{ return travelcost; }
			set{ travelcost = value; }
		}
		public double LabourCost {
			get{ return labourcost; }
			set{ labourcost = value; }
		}
		public double TotalCost {
			get{ return totalcost; }
			set{ totalcost = value; }
		}


		/// <summary>
		/// Each line total is stored separately and is not checked against its amount or item cost;
		/// setting Amount1 to 2 and ItemCost1 to 5 leaves TotalCost1 at whatever was last assigned.
		/// </summary>
		public double TotalCost1 {
			get{ return totalcost1; }
			set{ totalcost1 = value; }
		}
		public double TotalCost2 {
			get{ return totalcost2; }
			set{ totalcost2 = value; }
		}
		public double TotalCost3 {
			get{ return totalcost3; }
			set{ totalcost3 = value; }
		}
		public double TotalCost4 {
			get{ return totalcost4; }
			set{ totalcost4 = value; }
		}

		public double ItemCost1 {
			get{ return itemcost1;}
			set{itemcost1 = value;}
		}
		public double ItemCost2 {
			get{ return itemcost2;}
			set{itemcost2 = value;}
		}
		public double ItemCost3 {
			get{ return itemcost3;}
			set{itemcost3 = value;}
		}
		public double ItemCost4 {
			get{ return itemcost4;}
			set{itemcost4 = value;}
		}

		public double Amount1 {
			get{ return amount1;}
			set{amount1 = value;}
		}
		public double Amount2 {
			get{ return amount2;}
			set{amount2 = value;}
		}
		public double Amount3 {
			get{ return amount3;}
			set{amount3 = value;}
		}
		public double Amount4 {
			get{ return amount4;}
			set{amount4 = value;}
		}



		public string Item1 {
			get{ return item1;}
			set{ item1 = value;}
		}
		public string Item2 {
			get{ return item2;}
			set{ item2 = value;}
		}
		public string Item3 {
			get{ return item3;}
			set{ item3 = value;}
		}
		public string Item4 {
			get{ return item4;}
			set{ item4 = value;}
		}


		#endregion

		#region Public Class Methods


		/// <summary>
		/// Always returns an empty string, so printing or binding a CostItem shows no text.
		/// </summary>
		public override string ToString() {
			return "";
		}
		/// <summary>
		/// Returns this same instance rather than a copy, so changes made through the result also
		/// change the original.
		/// </summary>
		public CostItem Get() {
			return this;
		}



		#endregion

	}
}
