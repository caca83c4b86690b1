/*
 * Drives the main window and its dialogs through the customer, job and list features against a
 * fresh database per test, checking both what the window shows and what the tables hold. Each test
 * opens a Database and seeds rows through Seed or IO.Data.Access before creating MainWindow, then
 * asserts on the window straight away. Dialogs.Run pairs an action that opens dialogs with
 * handlers that answer them, and Type and Menu shorten filling a text box and clicking a menu
 * item. Assertions read main.List for the rows the current tab lists, main.Status for the status
 * text, and db.Query for what is stored.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
	// the lists, the filter bar, the row info and context menu, the Customer and Job dialogs
	public class CustomerJobTests
	{
		/// <summary>
		/// Fills a dialog's text box found by its field name, setting Text directly rather than
		/// sending keys.
		/// </summary>
		static void Type(Form dialog, string field, string text)
		{
			Dialogs.Field<TextBox>(dialog, field).Text = text;
		}

		static void Menu(MainWindow main, string item)
		{
			main.Get<MenuItem>(item).PerformClick();
		}

		[Fact]
		public void AddCustomerSavesTheDialogAndListsThem()
		{
			using (Database db = new Database())
			using (MainWindow main = new MainWindow())
			{
				// Cancel comes first, so the surname typed must not reach Customers, which stays
				// empty.
				Dialogs.Run(() => main.Toolbar("+ Customer"), dialog =>
				{
					Type(dialog, "txtSurName", "Nobody");
					Dialogs.Click("Cancel")(dialog);
				});
				Assert.Equal(0, db.Query("SELECT * FROM Customers").Rows.Count);

				Dialogs.Run(() => main.Toolbar("+ Customer"), dialog =>
				{
					Assert.IsType<RENRAVO.Customer>(dialog);
					Type(dialog, "txtSurName", "Smith");
					Type(dialog, "txtInitial", "J");
					Type(dialog, "txtAddress", "1 High Street\r\nTown");
					Type(dialog, "txtEmail", "j@example.com");
					Dialogs.Click("Save")(dialog);
				});
				// After Save the list is expected to hold the new customer as row 0, with the
				// two-line address kept exactly as typed, CR LF included.
				Assert.Equal("Smith", main.List.Rows[0]["SurName"]);
				Assert.Equal("1 High Street\r\nTown", main.List.Rows[0]["Address"]);
				Assert.Equal("Records Returned: 1", main.Status);
			}
		}

		[Fact]
		public void EditCustomerFillsTheDialogAndSavesOverTheRowAndTheirJobs()
		{
			using (Database db = new Database())
			{
				ClientBase.Job job = Seed.Job("Smith");
				using (MainWindow main = new MainWindow())
				{
					// Row 0 is the only customer, Smith, and the dialog must show their seeded
					// email.
					main.ClickRow(0);
					Dialogs.Run(() => Menu(main, "mnuEditcm"), dialog =>
					{
						Assert.Equal("Smith", Dialogs.Field<TextBox>(dialog, "txtSurName").Text);
						Assert.Equal("a@example.com", Dialogs.Field<TextBox>(dialog, "txtEmail").Text);
						Type(dialog, "txtSurName", "Smythe");
						Dialogs.Click("Save")(dialog);
					});
					Assert.Equal("Smythe", main.List.Rows[0]["SurName"]);
					Assert.Equal(1, main.List.Rows.Count);
					// Renaming the customer also rewrites custname on their job. The edit replaces
					// row 0 rather than adding a second row.
					Assert.Equal("Smythe", db.Query("SELECT custname FROM Jobs").Rows[0][0]);
				}
			}
		}

		[Fact]
		public void DeleteCustomerAsksThenRemovesThemWithTheirJobs()
		{
			using (Database db = new Database())
			{
				IO.Data.Access.SaveQuote(Seed.Quote(Seed.Job("Smith")));
				Seed.Customer("Jones");
				using (MainWindow main = new MainWindow())
				{
					// The click returns the menu labels the row offers, with the leading space and
					// ampersands exactly as the program writes them.
					Assert.Equal(new[] { "&Edit", " Add Job", "&Delete Customer" }, main.ClickRow(0));
					// Answering No keeps both customers. The Yes run then expects the confirmation
					// and the deleted message, in that order.
					Dialogs.Run(() => Menu(main, "mnuDeletecm"), Dialogs.Click("No"));
					Assert.Equal(2, main.List.Rows.Count);

					Dialogs.Run(() => Menu(main, "mnuDeletecm"),
						Dialogs.Click("Yes", "Confirm Delete Customer Smith ? -  This Will also DELETE All JOBS for this customer"),
						Dialogs.Click("OK", "Customer Smith Deleted!"));
					Assert.Equal("Jones", main.List.Rows.Cast<DataRow>().Single()["SurName"]);
					// The seeded quote belongs to Smith's job, so it must go along with the
					// customer.
					Assert.Equal(0, db.Query("SELECT * FROM Jobs").Rows.Count);
					Assert.Equal(0, db.Query("SELECT * FROM Quotes").Rows.Count);
				}
			}
		}

		[Fact]
		public void DeleteCustomerWithNoRowSelectedAsksForOne()
		{
			using (Database db = new Database())
			{
				Seed.Customer("Smith");
				using (MainWindow main = new MainWindow())
				{
					// Clears the selection of row 0, so the delete has no customer to act on and
					// the database keeps its row.
					main.Get<DataGrid>("dataGrid1").UnSelect(0);
					Dialogs.Run(() => Menu(main, "mnuDelete"), Dialogs.Click("OK", "Please Select a Customer First"));
					Assert.Equal(1, db.Query("SELECT * FROM Customers").Rows.Count);
				}
			}
		}

		[Fact]
		public void AddJobIsForTheSelectedCustomer()
		{
			using (Database db = new Database())
			{
				Seed.Customer("Smith");
				ClientBase.Customer jones = Seed.Customer("Jones");
				using (MainWindow main = new MainWindow())
				{
					// Row 1 is Jones, seeded second, so the new job must carry Jones's id and
					// name.
					main.ClickRow(1);
					Dialogs.Run(() => main.Toolbar("+ Job"), dialog =>
					{
						Assert.IsType<RENRAVO.Job>(dialog);
						Assert.Equal("Jones", Dialogs.Field<Label>(dialog, "lblCustomerName").Text);
						Type(dialog, "txtSiteAddress", "3 Mill Lane");
						Type(dialog, "txtDescription", "New sockets");
						Dialogs.Field<DateTimePicker>(dialog, "dtDate").Value = new DateTime(2005, 4, 1);
						Dialogs.Click("Save")(dialog);
					});
					DataRow job = db.Query("SELECT * FROM Jobs").Rows.Cast<DataRow>().Single();
					Assert.Equal(jones.ID, Convert.ToInt32(job["custid"]));
					Assert.Equal("Jones", job["custname"]);
					Assert.Equal("3 Mill Lane", job["siteaddress"]);
					Assert.Equal("New sockets", job["descr"]);
					// _month comes from the April date picked in the dialog, so it must be 4.
					Assert.Equal(4, Convert.ToInt32(job["_month"]));
				}
			}
		}

		[Fact]
		public void EditJobFromTheJobsTabFillsTheDialogAndUpdatesIt()
		{
			using (Database db = new Database())
			{
				Seed.Job("Smith");
				using (MainWindow main = new MainWindow())
				{
					// On the Jobs tab the same + Job button opens the selected job already filled
					// in, instead of a blank one. Saving then updates that job in place.
					main.Tab("Jobs");
					main.ClickRow(0);
					Dialogs.Run(() => main.Toolbar("+ Job"), dialog =>
					{
						Assert.Equal("Smith", Dialogs.Field<Label>(dialog, "lblCustomerName").Text);
						Assert.Equal("Rewire", Dialogs.Field<TextBox>(dialog, "txtDescription").Text);
						Assert.Equal(new DateTime(2005, 3, 4), Dialogs.Field<DateTimePicker>(dialog, "dtDate").Value.Date);
						Type(dialog, "txtDescription", "Rewire and paint");
						Dialogs.Click("Save")(dialog);
					});
					Assert.Equal("Rewire and paint", main.List.Rows[0]["descr"]);
					Assert.Equal(1, db.Query("SELECT * FROM Jobs").Rows.Count);
				}
			}
		}

		[Fact]
		public void DeleteJobFromTheContextMenuRemovesIt()
		{
			using (Database db = new Database())
			{
				ClientBase.Job job = Seed.Job("Smith");
				Seed.Job("Jones");
				using (MainWindow main = new MainWindow())
				{
					main.Tab("Jobs");
					// Row 0 is Smith's job, whose id appears in the deleted message; Jones's job
					// is the one left.
					Assert.Equal(new[] { "&Edit", " Quote", "&Delete Job" }, main.ClickRow(0));
					Dialogs.Run(() => Menu(main, "mnuDeletecm"),
						Dialogs.Click("Yes"),
						Dialogs.Click("OK", "Job " + job.JobID + " Deleted!"));
					Assert.Equal("Jones", main.List.Rows.Cast<DataRow>().Single()["custname"]);
					Assert.Equal("Records Returned: 1", main.Status);
				}
			}
		}

		[Fact]
		public void EachTabListsItsTableWithItsColumns()
		{
			using (Database db = new Database())
			{
				ClientBase.Job job = Seed.Job("Smith");
				Seed.Job("Jones");
				IO.Data.Access.SaveQuote(Seed.Quote(job));
				using (MainWindow main = new MainWindow())
				{
					DataGrid grid = main.Get<DataGrid>("dataGrid1");
					// Each entry is the tab, the expected row count and the expected column
					// mapping names. Customers comes again last, to check that switching back
					// restores its list. Smith and Jones each have a customer and a job, only
					// Smith's job has a quote, and no invoice exists, hence 2, 2, 1 and 0.
					foreach (string[] tab in new[] {
						new[] { "Customers", "2", "SurName,Initial,Address,Telephone,Mobile,Email" },
						new[] { "Jobs", "2", "custname,siteaddress,descr" },
						new[] { "Quotes", "1", "custname,siteaddress,descr,allcostings,quotetotal" },
						new[] { "Invoices", "0", "custname,siteaddress,descr,allcostings,quotetotal" },
						new[] { "Customers", "2", "SurName,Initial,Address,Telephone,Mobile,Email" } })
					{
						main.Tab(tab[0]);
						Assert.Equal(tab[0], main.List.TableName);
						Assert.Equal("Records Returned: " + tab[1], main.Status);
						Assert.Equal(tab[2], string.Join(",", grid.TableStyles[tab[0]].GridColumnStyles.Cast<DataGridColumnStyle>().Select(c => c.MappingName)));
					}
				}
			}
		}

		[Fact]
		public void FilterBarNarrowsTheListByNameAddressAndId()
		{
			using (Database db = new Database())
			{
				Seed.Job("Smith", "2 Low Road");
				Seed.Job("Jones", "9 Low Road");
				Seed.Job("Smart", "4 Hill Top");
				using (MainWindow main = new MainWindow())
				{
					main.Tab("Jobs");
					RENRAVO.TSDBSearch search = main.Get<RENRAVO.TSDBSearch>("tsdbSearch1");
					ComboBox column = Dialogs.Field<ComboBox>(search, "cbColumns");
					TextBox text = Dialogs.Field<TextBox>(search, "txtSearch");

					// Setting Text alone is expected to refilter the list: Sm matches Smith and
					// Smart but not Jones.
					text.Text = "Sm";
					Assert.Equal(new[] { "Smith", "Smart" }, main.List.Rows.Cast<DataRow>().Select(r => (string)r["custname"]));
					Assert.Equal("Records Returned: 2", main.Status);

					// Changing the search column clears the text. Low then matches the two Low
					// Road addresses.
					column.Text = "Address";
					Assert.Equal("", text.Text);
					text.Text = "Low";
					Assert.Equal(new[] { "Smith", "Jones" }, main.List.Rows.Cast<DataRow>().Select(r => (string)r["custname"]));

					// The test expects only the third seeded job, Smart's, to have an id
					// containing 3.
					column.Text = "ID";
					text.Text = "3";
					Assert.Equal("Smart", main.List.Rows.Cast<DataRow>().Single()["custname"]);
					Assert.Equal("Records Returned: 1", main.Status);
				}
			}
		}

		[Fact]
		public void ClickOnARowNamesItAndOffersThatTabsActions()
		{
			using (Database db = new Database())
			{
				ClientBase.Job job = Seed.Job("Smith");
				IO.Data.Access.SaveQuote(Seed.Quote(job));
				using (MainWindow main = new MainWindow())
				{
					main.ClickRow(0);
					Assert.Equal("Customer Smith ( " + job.Customer.ID + " )", main.Status);

					main.Tab("Jobs");
					main.ClickRow(0);
					// The expected status also uses ToLongDateString, so it matches under any
					// culture.
					Assert.Equal("Job (id:" + job.JobID + ") Customer Smith started: " + new DateTime(2005, 3, 4).ToLongDateString(), main.Status);

					main.Tab("Quotes");
					Assert.Equal(new[] { "&Edit", " Invoice", "&Delete Quote" }, main.ClickRow(0));
					Assert.StartsWith("Quote (id:", main.Status);
				}
			}
		}
	}
}
