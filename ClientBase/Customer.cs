/*
 * Holds one customer's contact details as a numeric ID and six strings behind read-write
 * properties. The RENRAVO customer dialog reads one to fill its text boxes and builds a new one
 * from those boxes when saving.
 */
namespace ClientBase {
	public class Customer {
		private int id;
		/// <summary>
		/// The string fields start as empty strings, so a customer made with the parameterless
		/// constructor returns "" rather than null from each text property.
		/// </summary>
		private string name = "";
		private string initial = "";
		private string address = "";
		private string telephone = "";
		private string mobile = "";
		private string email = "";


		public Customer() {

		}
		/// <summary>
		/// Each argument is stored as given, with no checks, so a null passed here is kept as null.
		/// </summary>
		public Customer(int ID, string Name, string Initial, string Address, string Telephone, string Mobile, string Email) {
			id = ID;
			name = Name;
			initial = Initial;
			address = Address;
			telephone = Telephone;
			mobile = Mobile;
			email = Email;
		}
		#region Properties

		public int ID {
			get{ return id;}
			set{ id = value;}
		}
		public string Name {
			get{ return name;}
			set{ name = value;}
		}
		public string Initial {
			get{ return initial;}
			set{ initial = value;}
		}
		public string Address {
			get{ return address;}
			set{ address = value;}
		}
		public string Telephone {
			get{ return telephone;}
			set{ telephone = value;}
		}
		public string Mobile {
			get{ return mobile;}
			set{ mobile = value;}
		}
		public string Email {
			get{ return email;}
			set{ email = value;}
		}

		#endregion

	}
}
