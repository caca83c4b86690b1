/*
 * Exercises IO.Data.Access directly, with no window, against the database each Database fixture
 * provides, checking the rows that each save, update and delete leaves behind. Seed builds jobs,
 * quotes and costings, while db.Query and db.Execute read and alter the tables outside Access,
 * including adding triggers that make the database refuse writes. The extern alias reaches the
 * System.Data.OleDb types in the IO.Data assembly, which share their names with System.Data's.
 * This makes the reader built in the last test the type ConvertDataReaderToDataSet takes.
 */
extern alias iodata;
using System;
using System.Data;
using ClientBase;
using IO.Data;
using Xunit;

namespace Tests
{
	// IO.Data.Access as the program calls it, on a fresh database made from the schema
	public class DataTests
	{
		[Fact]
		public void CustomerIsSavedUpdatedWithTheirJobsAndDeletedWithThem()
		{
			using (Database db = new Database())
			{
				Seed.Job("Smith");
				// Seed.Job is expected to have made the Smith customer, whose seeded address is 1
				// High Street.
				Customer customer = Access.GetCustomerFromRow(Access.GetDataSet("SELECT * FROM Customers", "Customers").Tables[0].Rows[0]);
				Assert.Equal("1 High Street", customer.Address);

				customer.Name = "Smythe";
				customer.Mobile = "0799";
				Assert.True(Access.SaveCustomer(customer));
				DataRow row = db.Query("SELECT * FROM Customers").Rows[0];
				Assert.Equal("Smythe", row["SurName"]);
				Assert.Equal("0799", row["Mobile"]);
				Assert.Equal(1, db.Query("SELECT * FROM Customers").Rows.Count);
				// Saving the customer also renames custname on their job.
				Assert.Equal("Smythe", db.Query("SELECT custname FROM Jobs").Rows[0][0]);

				Assert.True(Access.DeleteCustomer(customer));
				Assert.Equal(0, db.Query("SELECT * FROM Customers").Rows.Count);
				Assert.Equal(0, db.Query("SELECT * FROM Jobs").Rows.Count);
				// A second delete finds no row and reports false rather than throwing.
				Assert.False(Access.DeleteCustomer(customer));
			}
		}

		[Fact]
		public void JobIsSavedForItsCustomerAndUpdated()
		{
			using (Database db = new Database())
			{
				Job job = Seed.Job("Smith");
				Job saved = Access.GetJobFromRow(Access.GetDataSet("SELECT * FROM Jobs", "Jobs").Tables[0].Rows[0]);
				Assert.Equal(job.Customer.ID, saved.Customer.ID);
				Assert.Equal("Smith", saved.Customer.Name);
				Assert.Equal(new DateTime(2005, 3, 4), saved.Date);

				job.Description = "Rewire and paint";
				job.Date = new DateTime(2005, 5, 6);
				Assert.True(Access.SaveJob(job));
				DataTable jobs = db.Query("SELECT * FROM Jobs");
				Assert.Equal(1, jobs.Rows.Count);
				Assert.Equal("Rewire and paint", jobs.Rows[0]["descr"]);
				// _day holds the day of the new date, 6 May, so it must be 6.
				Assert.Equal(6, Convert.ToInt32(jobs.Rows[0]["_day"]));
			}
		}

		[Fact]
		public void QuoteIsSavedThenUpdatedAndReadBackWithItsPaymentMethod()
		{
			using (Database db = new Database())
			{
				Job job = Seed.Job("Smith");
				Quote quote = Seed.Quote(job);
				// A quote with no id is inserted and its new quoteid returned; the id read back
				// from the table must match it.
				int id = Access.SaveQuote(quote);
				Assert.Equal(Convert.ToInt32(db.Query("SELECT quoteid FROM Quotes").Rows[0][0]), id);

				quote.QuoteID = id;
				quote.QuoteTotal = 200;
				quote.PaymentMethod = PaymentType.Credit;
				// With QuoteID set, the save updates the same row and returns the same id, leaving
				// one row.
				Assert.Equal(id, Access.SaveQuote(quote));
				Assert.Equal(1, db.Query("SELECT * FROM Quotes").Rows.Count);

				Quote saved = Access.GetQuoteFromRow(Access.GetDataSet("SELECT * FROM Jobs", "Jobs").Tables[0].Rows[0]);
				Assert.Equal(id, saved.QuoteID);
				Assert.Equal(PaymentType.Credit, saved.PaymentMethod);
				Assert.Equal(200, saved.QuoteTotal);
				Assert.Equal(4, saved.Day);
				Assert.Equal(job.Customer.ID, saved.Job.Customer.ID);
				Assert.Equal(new DateTime(2005, 6, 4), saved.ValidTill);

				// the quote as read back saves over itself with its validity kept
				Access.SaveQuote(saved);
				// The expected value is a boxed short because Assert.Equal takes both values as
				// object here, so an int 6 would not count as equal. The month of 4 June, 6, must
				// survive the re-save.
				Assert.Equal((short)6, Access.GetDataSet("SELECT * FROM Quotes", "Quotes").Tables[0].Rows[0]["validtomonth"]);
			}
		}

		[Fact]
		public void InvoiceIsSavedWithItsNewIdThenUpdated()
		{
			using (Database db = new Database())
			{
				Job job = Seed.Job("Smith");
				Invoice invoice = new Invoice();
				invoice.Job = job;
				invoice.CustomerID = job.Customer.ID;
				invoice.CustomerName = "Smith";
				invoice.QuoteID = 7;
				invoice.QuoteTotal = 152.75;
				invoice.PaymentMethod = PaymentType.Full;
				// A new invoice is inserted and its generated id returned; the id must be positive
				// and match the stored invoiceid.
				int id = Access.SaveInvoice(invoice);
				Assert.True(id > 0);
				Assert.Equal(id, Convert.ToInt32(db.Query("SELECT invoiceid FROM Invoices").Rows[0][0]));

				invoice.QuoteTotal = 160;
				Assert.Equal(id, Access.SaveInvoice(invoice));
				DataTable invoices = db.Query("SELECT * FROM Invoices");
				Assert.Equal(1, invoices.Rows.Count);
				// quotetotal comes back as a double, hence 160.0, and paymethod holds the
				// PaymentType's name.
				Assert.Equal(160.0, invoices.Rows[0]["quotetotal"]);
				Assert.Equal("Full", invoices.Rows[0]["paymethod"]);
			}
		}

		[Theory]
		[InlineData(false, "Costings")]
		[InlineData(true, "InvoiceCostings")]
		public void CostingIsSavedUpdatedAndDeleted(bool isInvoice, string table)
		{
			// isInvoice picks the table, as the InlineData pairs them: false writes Costings and
			// true writes InvoiceCostings.
			using (Database db = new Database())
			{
				Job job = Seed.Job("Smith");
				CostItem costing = Seed.Costing(job, 1);
				Assert.True(Access.SaveCosting(costing, isInvoice));
				// A second costing with index 2 gives a row that both the costindex=1 query and
				// the delete must leave alone.
				Assert.True(Access.SaveCosting(Seed.Costing(job, 2), isInvoice));

				costing.Item1 = "Cable, 2.5mm";
				costing.HourlyRate = 30;
				costing.TotalCost = 120;
				// Saving the same costing again updates its row, so costindex 1 still has exactly
				// one row.
				Assert.True(Access.SaveCosting(costing, isInvoice));
				DataTable rows = Access.GetDataSet("SELECT * FROM " + table + " WHERE costindex=1", table).Tables[0];
				Assert.Equal(1, rows.Rows.Count);
				CostItem saved = Access.GetCostingFromRow(rows.Rows[0]);
				Assert.Equal("Cable, 2.5mm", saved.Item1);
				Assert.Equal(120, saved.TotalCost);
				Assert.Equal(30, saved.HourlyRate);
				Assert.Equal(0, saved.TravelCost);

				Assert.True(Access.DeleteCosting(costing, isInvoice));
				Assert.Equal(1, db.Query("SELECT * FROM " + table).Rows.Count);
				// Deleting again finds nothing and reports false.
				Assert.False(Access.DeleteCosting(costing, isInvoice));
			}
		}

		[Fact]
		public void SaveRefusedByTheDatabaseIsNotTakenAsSavedNorMakesASecondRow()
		{
			using (Database db = new Database())
			{
				Job job = Seed.Job("Smith");
				Job other = Seed.Job("Jones");
				Quote quote = Seed.Quote(job);
				quote.QuoteID = Access.SaveQuote(quote);
				Invoice invoice = new Invoice();
				invoice.Job = job;
				Access.SaveInvoice(invoice);
				CostItem costing = Seed.Costing(job, 1);
				Access.SaveCosting(costing, false);
				// BEFORE UPDATE triggers on all five tables abort every update with SQLite's lock
				// message. The INSERT triggers below also block new quotes, invoices and costings.
				string[] tables = { "Customers", "Jobs", "Quotes", "Invoices", "Costings" };
				foreach (string table in tables)
					db.Execute("CREATE TRIGGER refuse" + table + " BEFORE UPDATE ON " + table + " BEGIN SELECT RAISE(ABORT, 'database is locked'); END");
				foreach (string table in new[] { "Quotes", "Invoices", "Costings" })
					db.Execute("CREATE TRIGGER refuseNew" + table + " BEFORE INSERT ON " + table + " BEGIN SELECT RAISE(ABORT, 'database is locked'); END");

				// Customer and job saves report the refusal as false, while quote, invoice and
				// costing saves let a DbException out. The OleDb provider wraps SQLite's error in
				// OleDbException, which is a DbException.
				Assert.False(Access.SaveCustomer(job.Customer));
				Assert.False(Access.SaveJob(job));
				Assert.ThrowsAny<System.Data.Common.DbException>(() => Access.SaveQuote(quote));
				Assert.ThrowsAny<System.Data.Common.DbException>(() => Access.SaveInvoice(invoice));
				Assert.ThrowsAny<System.Data.Common.DbException>(() => Access.SaveCosting(costing, false));
				// a new quote, invoice or costing the database refuses is not taken for saved either
				invoice.Job = other;
				Assert.ThrowsAny<System.Data.Common.DbException>(() => Access.SaveQuote(Seed.Quote(other)));
				Assert.ThrowsAny<System.Data.Common.DbException>(() => Access.SaveInvoice(invoice));
				Assert.ThrowsAny<System.Data.Common.DbException>(() => Access.SaveCosting(Seed.Costing(other, 1), false));
				foreach (string table in tables)
					Assert.Equal(table == "Customers" || table == "Jobs" ? 2 : 1, db.Query("SELECT * FROM " + table).Rows.Count);
			}
		}

		[Fact]
		public void DeleteJobTakesItsQuoteInvoiceAndCostingsWithIt()
		{
			using (Database db = new Database())
			{
				Job job = Seed.Job("Smith");
				Job other = Seed.Job("Jones");
				// Both jobs get a quote, an invoice and a costing in each costing table, so the
				// delete must pick out only job's rows.
				foreach (Job j in new[] { job, other })
				{
					Access.SaveQuote(Seed.Quote(j));
					Invoice invoice = new Invoice();
					invoice.Job = j;
					Access.SaveInvoice(invoice);
					Access.SaveCosting(Seed.Costing(j, 1), false);
					Access.SaveCosting(Seed.Costing(j, 1), true);
				}

				Assert.True(Access.DeleteJob(job));
				foreach (string table in new[] { "Jobs", "Quotes", "Invoices", "Costings", "InvoiceCostings" })
				{
					DataTable rows = db.Query("SELECT jobid FROM " + table);
					Assert.Equal(1, rows.Rows.Count);
					// In every table the one row left belongs to other.
					Assert.Equal(other.JobID, Convert.ToInt32(rows.Rows[0][0]));
				}
			}
		}

		[Fact]
		public void GetDataSetFiltersAsTheSearchBarAsks()
		{
			using (Database db = new Database())
			{
				Seed.Job("Smith");
				Seed.Job("Jones");
				Seed.Job("Smart");

				DataSet ds = Access.GetDataSet("SELECT * FROM Customers WHERE SurName LIKE 'Sm%'", "Customers");
				Assert.Equal("Customers", ds.Tables[0].TableName);
				// LIKE 'Sm%' keeps Smith and Smart, in the order they were seeded.
				Assert.Equal(new[] { "Smith", "Smart" }, new[] { ds.Tables[0].Rows[0]["SurName"], ds.Tables[0].Rows[1]["SurName"] });
				// ID is int, not long, because the OleDb provider maps SQLite's 64-bit integer
				// columns to int when it loads them.
				Assert.Equal(typeof(int), ds.Tables[0].Columns["ID"].DataType);
				// Of the three seeded jobs, the test expects only one id to contain 2.
				Assert.Equal(1, Access.GetDataSet("SELECT * FROM Jobs WHERE jobid LIKE '%2%'", "Jobs").Tables[0].Rows.Count);
			}
		}

		[Fact]
		public void ConvertDataReaderToDataSetTakesRecordsAndRowsAffected()
		{
			using (Database db = new Database())
			{
				Seed.Job("Smith");
				Seed.Job("Jones");
				// Opens ts.mdb relative to the working directory, which the test expects the
				// Database fixture to have created; the provider fails if the file is missing.
				iodata::System.Data.OleDb.OleDbConnection connection = new iodata::System.Data.OleDb.OleDbConnection("Data Source=\"ts.mdb\"");
				connection.Open();
				iodata::System.Data.OleDb.OleDbCommand command = connection.CreateCommand();

				command.CommandText = "SELECT ID, SurName FROM Customers";
				DataTable records = Access.ConvertDataReaderToDataSet(command.ExecuteReader()).Tables[0];
				Assert.Equal(new[] { "ID", "SurName" }, new[] { records.Columns[0].ColumnName, records.Columns[1].ColumnName });
				Assert.Equal("Jones", records.Rows[1]["SurName"]);

				// The provider rewrites DELETE * FROM as DELETE FROM. The statement returns no
				// columns, so the reader holds no result table, only RecordsAffected. That count
				// is 2 for the two seeded customers, and the test expects it back as the string
				// "2" under RowsAffected.
				command.CommandText = "DELETE * FROM Customers";
				DataTable affected = Access.ConvertDataReaderToDataSet(command.ExecuteReader()).Tables[0];
				Assert.Equal("RowsAffected", affected.Columns[0].ColumnName);
				Assert.Equal("2", affected.Rows[0][0]);
				connection.Close();
			}
		}
	}
}
