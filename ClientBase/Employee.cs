/*
 * Holds an employee's three-part name, given at construction, and a job title that can be set
 * later.
 */
using System;

namespace ClientBase {
	public class Employee {
		public struct Name {
			public string First;
			public string Middle;
			public string Last;
		}

		
		private string jobtitle;
		private Employee.Name name;
		private int age;
		private DateTime dob;


		/// <summary>
		/// Name is a struct, so the employee keeps its own copy of the value passed in.
		/// </summary>
		public Employee(Employee.Name Name ) {
			name = Name;			
		}


		#region Properties

		public string JobTitle {
			get{ return jobtitle; }
			set{ jobtitle = value; }
		}

		#endregion
	}
}
