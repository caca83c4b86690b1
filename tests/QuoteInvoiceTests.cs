/*
 * Drives RENRAVO's Quote and Invoice windows through the TSMaterial editor inside them. Each test
 * makes a fresh Database first, so the program's data layer opens that folder's ts.mdb, then seeds
 * rows through IO.Data.Access and opens MainWindow from default settings. It then opens a window
 * by menu, toolbar or constructor inside Dialogs.Run, whose answers are given in the order the
 * windows appear: the editor window's answer types into private boxes read by reflection and
 * clicks buttons by their text, and the message boxes it raises take the later answers. Once the
 * window has closed, the saved rows are read straight from SQLite and compared with what the
 * window showed.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using IO.Data;
using Xunit;

namespace Tests
{
	// the Quote and Invoice windows around TSMaterial, the costing, Form1's deletes
	public class QuoteInvoiceTests
	{
		/// <summary>
		/// The quote editor (TSMaterial) of a Quote or Invoice window, as its fields and buttons.
		/// </summary>
		class Editor
		{
			public readonly Form Window;
			public readonly ZalsaNor.TSMaterial Material;

			public Editor(Form window)
			{
				Window = window;
				// The editor is the window's private tsMaterial1 field; the lookup walks base
				// types, so Quote and Invoice windows both resolve it, and a renamed field throws
				// MissingFieldException.
				Material = Dialogs.Field<ZalsaNor.TSMaterial>(window, "tsMaterial1");
			}

			public TextBox Field(string name)
			{
				return Dialogs.Field<TextBox>(Material, name);
			}

			public TextBox Calculator(string name)
			{
				// The item boxes sit one level deeper, in the CostCalculator held as
				// costCalculator2, so they are reached through two reflective reads.
				return Dialogs.Field<TextBox>(Dialogs.Field<ZalsaNor.CostCalculator>(Material, "costCalculator2"), name);
			}

			public ListView Costings
			{
				get { return Dialogs.Field<ListView>(Material, "lvCostItems"); }
			}

			public void Click(string button)
			{
				// Finds the button by its visible text with ampersands ignored, searching every
				// nested control of the window, and checks nothing the window says.
				Dialogs.Click(button)(Window);
			}

			// two cost items (2 x 10 and 1 x 4.50), 3 labour hours and 1 travel hour at the default rates (25 and 15);
			// the first amount is changed last of the items
			public void EnterCosting()
			{
				Calculator("txtItem1").Text = "Cable";
				Calculator("txtItemCost1").Text = "10";
				Calculator("txtItem2").Text = "Sockets";
				Calculator("txtItemCost2").Text = "4.50";
				Calculator("txtAmount1").Text = "2";
				Field("txtHoursTotal").Text = "3";
				Field("txtTravelHours").Text = "1";
			}
		}

		static string Money(double value)
		{
			// Uses the current culture's currency format, so the expected strings match the boxes
			// only while the program formats money with that same culture.
			return string.Format("{0:C}", value);
		}

		static ClientBase.Job SeedQuote(double markup, double vat, double nonVat)
		{
			ClientBase.Job job = Seed.Job("Smith");
			Access.SaveCosting(Seed.Costing(job, 1), false);
			ClientBase.Quote quote = Seed.Quote(job);
			// Set to 95, the TotalCost of the one seeded costing, in place of the 100 that
			// Seed.Quote puts there; MarkupCost, VatCost and QuoteTotal keep their seeded values.
			quote.AllCostings = 95;
			quote.MarkupPercent = markup;
			quote.VatRate = vat;
			quote.NonVatCosts = nonVat;
			Access.SaveQuote(quote);
			return job;
		}

		[Fact]
		public void QuoteForAJobIsCostedAndSavedWithTheTotalsItShows()
		{
			using (Database db = new Database())
			{
				Seed.Job("Smith");
				using (MainWindow main = new MainWindow())
				{
					// The row clicked on the Jobs tab is the one the context menu's Add acts on,
					// opening a Quote window for the seeded job.
					main.Tab("Jobs");
					main.ClickRow(0);
					string[] shown = null;
					Dialogs.Run(() => main.Get<MenuItem>("mnuAdd").PerformClick(), window =>
					{
						Editor quote = new Editor(window);
						Assert.IsType<RENRAVO.Quote>(window);
						Assert.Equal("Rewire", quote.Field("txtDescription").Text);
						quote.EnterCosting();
						// 2 x 10 plus 4.50 gives 24.5 for the items; 3 hours at 25 gives 75 and 1
						// travel hour at 15 gives 15; 24.5 + 75 + 15 = 114.5.
						Assert.Equal(Money(24.5), quote.Field("txtAmount").Text);
						Assert.Equal(Money(75), quote.Field("txtLabourCost").Text);
						Assert.Equal(Money(15), quote.Field("txtTravel").Text);
						Assert.Equal(Money(114.5), quote.Field("txtTotal").Text);
						ZalsaNor.CostCalculator calculator = Dialogs.Field<ZalsaNor.CostCalculator>(quote.Material, "costCalculator2");
						// TotalCosts holds the items alone (24.5), while the editor's total and
						// the saved costing include labour and travel.
						Assert.Equal(new[] { 24.5, 20, 2, 10 }, new[] { calculator.TotalCosts, calculator.TotalCost1, calculator.Amount1, calculator.ItemCost1 });
						Assert.Equal("Sockets", calculator.Item2);

						quote.Click("Save Costing");
						Assert.Equal("Cable", quote.Costings.Items.Cast<ListViewItem>().Single().Text);
						Assert.Equal(Money(114.5), quote.Field("txtAllCosts").Text);
						// 34.35 is 30% of 114.5, and 114.5 + 34.35 = 148.85.
						Assert.Equal(Money(34.35), quote.Field("txtMarkupCost").Text);
						Assert.Equal(Money(148.85), quote.Field("txtSubTotal").Text);
						// 17.5% of 148.85 is 26.04875, shown as 26.05; 148.85 + 26.05 = 174.9.
						Assert.Equal(Money(26.05), quote.Field("txtVatTotal").Text);
						Assert.Equal(Money(174.9), quote.Field("txtQuoteTotal").Text);

						Dialogs.Field<ComboBox>(quote.Material, "cbPaymentMethod").SelectedIndex = 2;
						quote.Click("Save Quote");
						// The boxes are read before Cancel closes the window, so that the saved
						// row can be compared with exactly what was shown.
						shown = new[] { quote.Field("txtAllCosts").Text, quote.Field("txtMarkupCost").Text, quote.Field("txtVatTotal").Text, quote.Field("txtQuoteTotal").Text };
						quote.Click("Cancel");
					});
					DataRow row = db.Query("SELECT * FROM Quotes").Rows.Cast<DataRow>().Single();
					Assert.Equal(shown, new[] { Money((double)row["allcostings"]), Money((double)row["markupcost"]), Money((double)row["vatcost"]), Money((double)row["quotetotal"]) });
					// The third payment method, index 2, is stored as "Credit".
					Assert.Equal("Credit", row["paymethod"]);
					// The saved costing's total is 114.5 and not the calculator's 24.5, so it
					// carries labour and travel as well.
					Assert.Equal(1, db.Query("SELECT * FROM Costings WHERE item2='Sockets' AND totalcosts=114.5").Rows.Count);
				}
			}
		}

		[Fact]
		public void SavedQuoteReopensWithItsMarkupVatAndTotalsAndSavesOverItself()
		{
			using (Database db = new Database())
			{
				// Markup 25%, VAT 20% and 10 of non-VAT costs on the 95 costing.
				SeedQuote(25, 20, 10);
				using (MainWindow main = new MainWindow())
				{
					main.Tab("Quotes");
					main.ClickRow(0);
					Dialogs.Run(() => main.Toolbar("+ Quote"), window =>
					{
						Editor quote = new Editor(window);
						Assert.Equal("Cable", quote.Costings.Items.Cast<ListViewItem>().Single().Text);
						Assert.Equal("25", quote.Field("txtMarkup").Text);
						Assert.Equal("20", quote.Field("txtVat").Text);
						// 25% of 95 is 23.75, giving 118.75; 20% of that is 23.75; 118.75 + 23.75
						// + 10 = 152.5. These differ from the seeded MarkupCost of 30 and
						// QuoteTotal of 152.75, so the window works the totals out again on
						// opening.
						Assert.Equal(Money(95), quote.Field("txtAllCosts").Text);
						Assert.Equal(Money(23.75), quote.Field("txtMarkupCost").Text);
						Assert.Equal(Money(23.75), quote.Field("txtVatTotal").Text);
						Assert.Equal(Money(152.5), quote.Field("txtQuoteTotal").Text);
						// The Interim payment method seeded by Seed.Quote shows under this text.
						Assert.Equal("Incrimental Payments", Dialogs.Field<ComboBox>(quote.Material, "cbPaymentMethod").Text);

						// markup and VAT boxes left empty, and a non-VAT cost half typed ("." on the way to ".5"), count as none, and the quote saves so
						quote.Field("txtMarkup").Text = "";
						quote.Field("txtVat").Text = "";
						quote.Field("txtNonVat").Text = ".";
						// With no markup, no VAT and no non-VAT cost, the total is the costing
						// alone.
						Assert.Equal(Money(95), quote.Field("txtQuoteTotal").Text);
						quote.Click("Save Quote");
						DataRow saved = db.Query("SELECT * FROM Quotes").Rows[0];
						// the quote keeps its id, as printed
						Assert.Equal(Convert.ToInt32(saved["quoteid"]), quote.Material.QuoteID);
						Assert.Equal(new object[] { 95.0, 0.0, 0.0, 0.0 }, new[] { saved["quotetotal"], saved["markuppercent"], saved["vatrate"], saved["nonvatcosts"] });

						// 118.75 + 23.75 + 20 of non-VAT costs = 162.5, the total checked below.
						quote.Field("txtMarkup").Text = "25";
						quote.Field("txtVat").Text = "20";
						quote.Field("txtNonVat").Text = "20";
						quote.Click("Save Quote");
						quote.Click("Cancel");
					});
					// Single proves the second save replaced the quote row rather than adding one.
					DataRow row = db.Query("SELECT * FROM Quotes").Rows.Cast<DataRow>().Single();
					Assert.Equal(162.5, row["quotetotal"]);
					Assert.Equal("Interim", row["paymethod"]);
				}
			}
		}

		[Fact]
		public void CostingMistakesAreAnswered()
		{
			using (Database db = new Database())
			{
				ClientBase.Job job = Seed.Job("Smith");
				using (MainWindow main = new MainWindow())
				{
					// The Quote window takes the first answer; each later answer takes, in order,
					// a message box the window's clicks open.
					Dialogs.Run(() => new RENRAVO.Quote(job).ShowDialog(),
						window =>
						{
							Editor quote = new Editor(window);
							// Nothing entered: answered by "Costing comes to nothing".
							quote.Click("Save Costing");
							quote.Field("txtHoursTotal").Text = "2";
							// Hours alone, with no first item: answered by "First Cost Item Must
							// Be Entered".
							quote.Click("Save Costing");
							// Each non-number amount or item cost raises "Only Numbers Allowed"
							// and is cleared.
							quote.Calculator("txtAmount1").Text = "two";
							Assert.Equal("", quote.Calculator("txtAmount1").Text);
							quote.Calculator("txtItemCost1").Text = "ten";
							Assert.Equal("", quote.Calculator("txtItemCost1").Text);
							// a travel rate that is not a number costs no travel
							quote.Field("txtTravelRate").Text = "ten";
							Assert.Equal("0", quote.Field("txtTravel").Text);
							// hours before an hourly rate: the hours are cleared, the VAT rate stays
							string vat = quote.Field("txtVat").Text;
							quote.Field("txtHoursPay").Text = "";
							quote.Field("txtHoursTotal").Text = "4";
							Assert.Equal(new[] { "", vat }, new[] { quote.Field("txtHoursTotal").Text, quote.Field("txtVat").Text });
							// a rate, hours and travel hours that are not numbers are saved as none
							quote.Calculator("txtItem1").Text = "Cable";
							quote.Calculator("txtAmount1").Text = "1";
							quote.Calculator("txtItemCost1").Text = "10";
							quote.Field("txtHoursPay").Text = "ten";
							quote.Field("txtHoursTotal").Text = "three";
							quote.Field("txtTravelHours").Text = "one";
							// Only the hourly-rate message is left in the queue and the hours
							// typed before that message opened it, so this save raises none: any
							// further window would fail the run as unexpected.
							quote.Click("Save Costing");
							quote.Click("Cancel");
						},
						Dialogs.Click("OK", "Costing comes to nothing"),
						Dialogs.Click("OK", "First Cost Item Must Be Entered"),
						Dialogs.Click("OK", "Only Numbers Allowed"),
						Dialogs.Click("OK", "Only Numbers Allowed"),
						Dialogs.Click("OK", "Please enter cost per hour first."));
					DataRow costing = db.Query("SELECT * FROM Costings").Rows.Cast<DataRow>().Single();
					// 1 x 10 gives the 10; the rate, hours and travel hours typed as words are
					// stored as 0.
					Assert.Equal(new object[] { 10.0, 0.0, 0.0, 0.0 }, new[] { costing["totalcosts"], costing["hourlyrate"], costing["labourhours"], costing["traveltime"] });
				}
			}
		}

		[Fact]
		public void DeleteCostingRemovesTheSelectedOne()
		{
			using (Database db = new Database())
			{
				ClientBase.Job job = Seed.Job("Smith");
				Access.SaveCosting(Seed.Costing(job, 1), false);
				ClientBase.CostItem second = Seed.Costing(job, 2);
				second.Item1 = "Paint";
				Access.SaveCosting(second, false);
				using (MainWindow main = new MainWindow())
				{
					Dialogs.Run(() => new RENRAVO.Quote(job).ShowDialog(),
						window =>
						{
							Editor quote = new Editor(window);
							// Two costings of 95 each give 190.
							Assert.Equal(Money(190), quote.Field("txtAllCosts").Text);
							// Selecting the second costing loads it into the calculator, which is
							// how Delete Costing knows which to remove.
							quote.Costings.Items[1].Selected = true;
							Assert.Equal("Paint", quote.Calculator("txtItem1").Text);
							quote.Click("Delete Costing");
							Assert.Equal("Cable", quote.Costings.Items.Cast<ListViewItem>().Single().Text);
							Assert.Equal(Money(95), quote.Field("txtAllCosts").Text);
							quote.Click("Cancel");
						},
						Dialogs.Click("Yes", "Delete this costing?"));
					Assert.Equal("Cable", db.Query("SELECT item1 FROM Costings").Rows.Cast<DataRow>().Single()[0]);
				}
			}
		}

		[Fact]
		public void PrintIsRefusedBeforeTheQuoteIsSavedAndCancelClosesTheWindow()
		{
			using (Database db = new Database())
			{
				ClientBase.Job job = Seed.Job("Smith");
				using (MainWindow main = new MainWindow())
				{
					Dialogs.Run(() => new RENRAVO.Quote(job).ShowDialog(),
						window =>
						{
							// Print raises the message answered below because the quote has no
							// saved row yet.
							new Editor(window).Click("Print");
							new Editor(window).Click("Cancel");
							// what ends the window's dialog: on Mono, hiding it alone does not
							Assert.Equal(DialogResult.Cancel, window.DialogResult);
						},
						Dialogs.Click("OK", "Please Save The Quote Before Printing it"));
				}
			}
		}

		[Fact]
		public void ChangedRatesAndMarkupAreRememberedForTheNextQuote()
		{
			using (Database db = new Database())
			{
				ClientBase.Job job = Seed.Job("Smith");
				using (MainWindow main = new MainWindow())
				{
					Dialogs.Run(() => new RENRAVO.Quote(job).ShowDialog(), window =>
					{
						Editor quote = new Editor(window);
						Assert.Equal("25", quote.Field("txtHoursPay").Text);
						// New default settings start with 25 per hour; the values typed here are
						// kept even though the window is cancelled, not saved.
						quote.Field("txtHoursPay").Text = "40";
						quote.Field("txtTravelRate").Text = "18";
						quote.Field("txtMarkup").Text = "35";
						quote.Click("Cancel");
					});
					// Read back from the settings file, the same place the next Quote window takes
					// its starting values from.
					ApplicationSettings settings = ApplicationSettings.Get();
					Assert.Equal(new[] { 40.0, 18, 35 }, new[] { settings.StandardPayPerHour, settings.TravelHoursPay, settings.MarkUP });

					Dialogs.Run(() => new RENRAVO.Quote(job).ShowDialog(), window =>
					{
						Editor quote = new Editor(window);
						Assert.Equal(new[] { "40", "18", "35" }, new[] { quote.Field("txtHoursPay").Text, quote.Field("txtTravelRate").Text, quote.Field("txtMarkup").Text });
						quote.Click("Cancel");
					});
				}
			}
		}

		[Fact]
		public void InvoiceFromAQuoteCopiesItsCostingsAndReopensAsSaved()
		{
			using (Database db = new Database())
			{
				ClientBase.Job job = SeedQuote(25, 20, 10);
				using (MainWindow main = new MainWindow())
				{
					main.Tab("Quotes");
					main.ClickRow(0);
					// On the Quotes tab the same Add menu item opens an Invoice window for the
					// selected quote rather than a Quote window.
					Dialogs.Run(() => main.Get<MenuItem>("mnuAdd").PerformClick(), window =>
					{
						Editor invoice = new Editor(window);
						Assert.IsType<RENRAVO.Invoice>(window);
						Assert.Equal("Save Invoice", invoice.Material.btnSaveQuote.Text);
						Assert.Equal("Cable", invoice.Costings.Items.Cast<ListViewItem>().Single().Text);
						Assert.Equal(Money(152.5), invoice.Field("txtQuoteTotal").Text);
						invoice.Click("Save Invoice");
						invoice.Click("Cancel");
					});
					DataRow row = db.Query("SELECT * FROM Invoices").Rows.Cast<DataRow>().Single();
					Assert.Equal(152.5, row["quotetotal"]);
					// The quote's costing is copied into InvoiceCostings under the same job.
					Assert.Equal(job.JobID, Convert.ToInt32(db.Query("SELECT jobid FROM InvoiceCostings WHERE item1='Cable' AND totalcosts=95").Rows.Cast<DataRow>().Single()[0]));

					// the quote has its invoice now: Invoice opens that one
					main.ClickRow(0);
					Dialogs.Run(() => main.Get<MenuItem>("mnuAdd").PerformClick(), window =>
					{
						// The second Add finds the invoice saved above and opens it rather than
						// making another.
						Assert.Equal(Convert.ToInt32(row["invoiceid"]), new Editor(window).Material.InvoiceID);
						new Editor(window).Click("Cancel");
					});

					main.Tab("Invoices");
					main.ClickRow(0);
					Dialogs.Run(() => main.Toolbar("+ Invoice"), window =>
					{
						Editor invoice = new Editor(window);
						Assert.Equal("Cable", invoice.Costings.Items.Cast<ListViewItem>().Single().Text);
						Assert.Equal("25", invoice.Field("txtMarkup").Text);
						Assert.Equal(Money(152.5), invoice.Field("txtQuoteTotal").Text);

						// markup, VAT and non-VAT boxes left empty count as none, and the invoice saves so
						invoice.Field("txtMarkup").Text = "";
						invoice.Field("txtVat").Text = "";
						invoice.Field("txtNonVat").Text = "";
						invoice.Click("Save Invoice");
						invoice.Click("Cancel");
					});
					row = db.Query("SELECT * FROM Invoices").Rows.Cast<DataRow>().Single();
					// The boxes left empty are stored as 0, so the total falls back to the 95 of
					// costings.
					Assert.Equal(new object[] { 95.0, 0.0, 0.0, 0.0 }, new[] { row["quotetotal"], row["markuppercent"], row["vatrate"], row["nonvatcosts"] });
				}
			}
		}

		[Fact]
		public void DeleteQuoteTakesItsCostingsAndInvoice()
		{
			using (Database db = new Database())
			{
				ClientBase.Job job = SeedQuote(30, 17.5, 0);
				ClientBase.Invoice invoice = new ClientBase.Invoice();
				invoice.Job = job;
				// An invoice for the job, so that deleting the quote has one to take with it.
				Access.SaveInvoice(invoice);
				using (MainWindow main = new MainWindow())
				{
					main.Tab("Quotes");
					main.ClickRow(0);
					Dialogs.Run(() => main.Get<MenuItem>("mnuDeletecm").PerformClick(),
						Dialogs.Click("Yes", "Confirm Delete Quote For Customer Smith"),
						Dialogs.Click("OK", "Quote Deleted!"));
					// The status bar is refreshed after the delete with the list's new row count.
					Assert.Equal("Records Returned: 0", main.Status);
					foreach (string table in new[] { "Quotes", "Costings", "Invoices" })
						Assert.Equal(0, db.Query("SELECT * FROM " + table).Rows.Count);
				}
			}
		}

		[Fact]
		public void DeleteInvoiceTakesItsCostings()
		{
			using (Database db = new Database())
			{
				ClientBase.Job job = SeedQuote(30, 17.5, 0);
				ClientBase.Invoice invoice = new ClientBase.Invoice();
				invoice.Job = job;
				invoice.CustomerName = "Smith";
				invoice.Day = 5;
				invoice.Month = 4;
				invoice.Year = 2005;
				Access.SaveInvoice(invoice);
				// Saved with true, where SeedQuote passes false; the row count of InvoiceCostings
				// is what the delete is checked against below.
				Access.SaveCosting(Seed.Costing(job, 1), true);
				using (MainWindow main = new MainWindow())
				{
					main.Tab("Invoices");
					main.ClickRow(0);
					Dialogs.Run(() => main.Get<MenuItem>("mnuDeletecm").PerformClick(),
						Dialogs.Click("Yes", "Confirm Delete Invoice For Customer Smith"),
						Dialogs.Click("OK", "Invoice Deleted!"));
					Assert.Equal(0, db.Query("SELECT * FROM Invoices").Rows.Count);
					Assert.Equal(0, db.Query("SELECT * FROM InvoiceCostings").Rows.Count);
					// Deleting the invoice leaves the quote it came from.
					Assert.Equal(1, db.Query("SELECT * FROM Quotes").Rows.Count);
				}
			}
		}
	}
}
