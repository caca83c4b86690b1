using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Answers the windows that open while an action runs, each in turn, as a user would.
	/// </summary>
	static class Dialogs
	{
		public static void Run(Action action, params Action<Form>[] answers)
		{
			Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
			// Windows already open are marked seen, so only the windows the action opens get
			// answered.
			List<Form> before = Application.OpenForms.Cast<Form>().ToList();
			HashSet<Form> seen = new HashSet<Form>(before);
			DateTime deadline = DateTime.Now.AddSeconds(60);
			Exception failure = null;
			// A Windows Forms timer ticks on this thread inside whatever message loop is running,
			// so it keeps ticking while a modal window opened by the action waits.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				if (DateTime.Now > deadline)
				{
					// a window left open: closed, so that the test fails rather than waits for ever
					Form open = Application.OpenForms.Cast<Form>().Last();
					// Only the first failure is kept and thrown.
					failure = failure ?? new TimeoutException("Still open: " + Text(open));
					// Windows that were open before the action are left open. Past the deadline,
					// each tick closes the last window.
					if (!before.Contains(open))
						open.Close();
					return;
				}
				Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
				// Each window is answered once. A window still open after its answer is not
				// answered again.
				if (top == null || seen.Contains(top))
					return;
				seen.Add(top);
				// A window beyond the given answers gets none and fails below.
				Action<Form> answer = queue.Count > 0 ? queue.Dequeue() : null;
				// answered from the window's own message loop, so that the timer goes on for the windows the answer opens
				top.BeginInvoke((MethodInvoker)delegate
				{
					try
					{
						if (answer == null)
							throw new Exception("Unexpected window: " + Text(top));
						answer(top);
					}
					catch (Exception ex)
					{
						// The window is closed so that its modal loop ends and the action can
						// return; the failure is thrown once it has.
						failure = failure ?? ex;
						top.Close();
					}
				});
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				// The timer is stopped even when the action throws; that exception then goes out
				// in place of any answer's failure.
				timer.Dispose();
			}
			if (failure != null)
				throw failure;
			// Answers left over mean windows the test expected never opened.
			Assert.True(queue.Count == 0, queue.Count + " window(s) never opened");
		}

		// what a window says: a message box's message, else its title
		public static string Text(Form form)
		{
			// Only a form whose own type declares msgbox_text is read as a message box.
			FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			return message != null ? (string)message.GetValue(form) : form.Text;
		}

		// checks what the window says, then clicks the button that reads so
		public static Action<Form> Click(string button, string says = null)
		{
			return form =>
			{
				if (says != null)
					Assert.Equal(says, Text(form));
				// "&" marks the mnemonic, so "&Yes" matches "Yes". No such button gives null here,
				// which fails the answer and closes the window.
				Find<Button>(form, b => b.Text.Replace("&", "") == button).PerformClick();
			};
		}

		public static T Find<T>(Control root, Func<T, bool> match) where T : Control
		{
			// Depth first: a control is tested before its children, and the first match in
			// Controls order wins; null when none.
			foreach (Control child in root.Controls)
			{
				T found = child as T;
				if (found != null && match(found))
					return found;
				found = Find(child, match);
				if (found != null)
					return found;
			}
			return null;
		}

		// a private field of a window, as its own code sees it
		public static T Field<T>(object owner, string name)
		{
			// GetField does not return private fields declared on a base type, so each type up the
			// chain is asked in turn.
			for (Type type = owner.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (field != null)
					return (T)field.GetValue(owner);
			}
			throw new MissingFieldException(owner.GetType().Name, name);
		}

		public static object Call(object owner, string method, params object[] args)
		{
			try
			{
				// The method is found by name alone, so an overloaded name throws
				// AmbiguousMatchException.
				return owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(owner, args);
			}
			catch (TargetInvocationException ex)
			{
				// The method's own exception reaches the test, not the reflection wrapper.
				throw ex.InnerException;
			}
		}
	}

	/// <summary>
	/// RENRAVO.exe as a user starts it.
	/// </summary>
	static class Program
	{
		static bool started;

		public static string Folder
		{
			get { return Path.GetDirectoryName(typeof(RENRAVO.Form1).Assembly.Location); }
		}

		// runs RENRAVO.exe's own Main, answering each window it opens in turn
		public static void Run(params Action<Form>[] answers)
		{
			// Main runs in this domain; started is set only if it returned without throwing.
			Dialogs.Run(() => AppDomain.CurrentDomain.ExecuteAssembly(typeof(RENRAVO.Form1).Assembly.Location), answers);
			started = true;
		}

		// RENRAVO.exe started and closed once, so that it is the entry assembly: its settings (bin.in) lie beside it
		public static void EnsureStarted()
		{
			// Once per test run, since started is static.
			if (!started)
				Run(Dialogs.Click("OK"), main => main.Close());
		}

		// the settings file removed: the next ApplicationSettings.Get gives the defaults
		public static void ResetSettings()
		{
			EnsureStarted();
			// Deleting a missing file is no error.
			File.Delete(Path.Combine(Folder, "bin.in"));
		}
	}

	/// <summary>
	/// A fresh ts.mdb made from the schema, in a folder of its own that is the working directory.
	/// </summary>
	class Database : IDisposable
	{
		/// <summary>
		/// Taken at construction, before the working directory changes.
		/// </summary>
		private string previous = Environment.CurrentDirectory;
		/// <summary>
		/// A new folder per instance, so tests never share a database.
		/// </summary>
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "renravo-" + Guid.NewGuid().ToString("N"));

		public Database()
		{
			Directory.CreateDirectory(Folder);
			// SQLite creates ts.mdb on first open; the path is absolute, so this works before the
			// working directory moves.
			Execute(File.ReadAllText(Path.Combine(Program.Folder, "ts.sql")));
			// Set last: if the schema fails, the constructor throws, Dispose never runs, and the
			// working directory is left as it was.
			Environment.CurrentDirectory = Folder;
		}

		public string FileName
		{
			get { return Path.Combine(Folder, "ts.mdb"); }
		}

		// straight to SQLite, past the program's own data layer
		public void Execute(string sql)
		{
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + FileName))
			{
				connection.Open();
				using (SqliteCommand command = connection.CreateCommand())
				{
					command.CommandText = sql;
					command.ExecuteNonQuery();
				}
			}
		}

		public DataTable Query(string sql)
		{
			using (SqliteDataAdapter adapter = new SqliteDataAdapter(sql, "Data Source=" + FileName))
			{
				DataTable table = new DataTable();
				adapter.Fill(table);
				return table;
			}
		}

		public void Dispose()
		{
			// Restored first: a folder that is still the working directory may not be deletable.
			Environment.CurrentDirectory = previous;
			Directory.Delete(Folder, true);
		}
	}

	/// <summary>
	/// The main window behind the trial check: shown and the Nagger answered, then what Form1_Load
	/// does after the check (the search bar wired, the first list loaded, the search bar set to it).
	/// </summary>
	class MainWindow : IDisposable
	{
		public readonly RENRAVO.Form1 Form;

		// begins from the default settings
		public MainWindow()
		{
			Program.ResetSettings();
			Form = new RENRAVO.Form1();
			// The one window expected is the Nagger, answered with OK.
			Dialogs.Run(Form.Show, Dialogs.Click("OK"));
			RENRAVO.TSDBSearch search = Get<RENRAVO.TSDBSearch>("tsdbSearch1");
			// Wired by hand, by method name, since Form1_Load does this only after the check.
			search.onSearch += (RENRAVO.TSDBSearch.d_Search)Delegate.CreateDelegate(typeof(RENRAVO.TSDBSearch.d_Search), Form, "tsdbSearch1_onSearch");
			Call("LoadTable");
			// After LoadTable, as Form1_Load does: the search bar takes the selected tab's name as
			// its table.
			search.SetTable(Get<TabControl>("tabControl1").SelectedTab.Text);
		}

		public T Get<T>(string field)
		{
			return Dialogs.Field<T>(Form, field);
		}

		public object Call(string method, params object[] args)
		{
			return Dialogs.Call(Form, method, args);
		}

		public string Status
		{
			get { return Get<StatusBarPanel>("sbpInfo").Text; }
		}

		public DataTable List
		{
			get { return (DataTable)Get<DataGrid>("dataGrid1").DataSource; }
		}

		public void Tab(string name)
		{
			TabControl tabs = Get<TabControl>("tabControl1");
			tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(page => page.Text == name);
		}

		// a right click on a row: the grid's current row moves there and its mouse handlers run;
		// the context menu they open is read (its items are returned) and dismissed
		public string[] ClickRow(int row)
		{
			DataGrid grid = Get<DataGrid>("dataGrid1");
			ContextMenu menu = grid.ContextMenu;
			string[] items = null;
			// Set before the handlers run, so they see this row.
			grid.CurrentRowIndex = row;
			MouseEventArgs click = new MouseEventArgs(MouseButtons.Right, 1, 20, 20, 0);
			Call("dataGrid1_MouseDown", grid, click);
			// the menu's own message loop runs what is posted to the grid: read the menu there, then close it
			MethodInvoker dismiss = null;
			dismiss = delegate
			{
				Control popup = Dialogs.Field<Control>(menu, "Wnd");
				if (popup == null || !popup.Visible)
				{
					// Menu not shown yet: tried again on the next pass of the loop.
					grid.BeginInvoke(dismiss);
					return;
				}
				items = menu.MenuItems.Cast<MenuItem>().Where(item => item.Visible).Select(item => item.Text).ToArray();
				Dialogs.Call(Dialogs.Field<object>(menu, "tracker"), "Deactivate");
			};
			grid.BeginInvoke(dismiss);
			Call("dataGrid1_MouseUp", grid, click);
			// Null when no message loop ran the posted call before now, as when no menu opened.
			return items;
		}

		public void Toolbar(string text)
		{
			ToolBar bar = Get<ToolBar>("toolBar1");
			// First throws when no button has that text.
			Call("toolBar1_ButtonClick", bar, new ToolBarButtonClickEventArgs(bar.Buttons.Cast<ToolBarButton>().First(b => b.Text == text)));
		}

		public void Dispose()
		{
			// Closed before it is disposed, so its closing handlers run.
			Form.Close();
			Form.Dispose();
		}
	}

	/// <summary>
	/// Rows saved through the program's own data layer, for a test to begin from.
	/// </summary>
	static class Seed
	{
		public static ClientBase.Customer Customer(string name, string address = "1 High Street")
		{
			IO.Data.Access.SaveCustomer(new ClientBase.Customer(0, name, "A", address, "0100", "0700", "a@example.com"));
			// Read back by surname to get the id the database gave. It is Rows[0], so of two
			// customers with one surname it is whichever comes first.
			return IO.Data.Access.GetCustomerFromRow(IO.Data.Access.GetDataSet("SELECT * FROM Customers WHERE SurName='" + name + "'", "Customers").Tables[0].Rows[0]);
		}

		public static ClientBase.Job Job(string name, string siteAddress = "2 Low Road")
		{
			ClientBase.Job job = new ClientBase.Job();
			// Each job saves a customer of its own.
			job.Customer = Customer(name);
			job.SiteAddress = siteAddress;
			job.Description = "Rewire";
			job.Date = new DateTime(2005, 3, 4);
			IO.Data.Access.SaveJob(job);
			// The highest jobid is taken as the job just saved.
			return IO.Data.Access.GetJobFromRow(IO.Data.Access.GetDataSet("SELECT * FROM Jobs ORDER BY jobid DESC", "Jobs").Tables[0].Rows[0]);
		}

		public static ClientBase.Quote Quote(ClientBase.Job job)
		{
			// Returned unsaved. Its numbers agree: 100 costings, 30% markup is 30, VAT at 17.5% of
			// 130 is 22.75, total 152.75.
			ClientBase.Quote quote = new ClientBase.Quote(job);
			quote.CustomerName = job.Customer.Name;
			quote.Description = "Rewire the kitchen";
			quote.SiteAddress = job.SiteAddress;
			quote.Day = 4;
			quote.Month = 3;
			quote.Year = 2005;
			quote.ValidTill = new DateTime(2005, 6, 4);
			quote.AllCostings = 100;
			quote.MarkupPercent = 30;
			quote.MarkupCost = 30;
			quote.VatRate = 17.5;
			quote.VatCost = 22.75;
			quote.QuoteTotal = 152.75;
			quote.PaymentMethod = ClientBase.PaymentType.Interim;
			return quote;
		}

		public static ClientBase.CostItem Costing(ClientBase.Job job, int index)
		{
			// Returned unsaved. 2 x 10 = 20 for the item, 3 hours at 25 = 75 labour, 95 in all.
			ClientBase.CostItem costing = new ClientBase.CostItem();
			costing.JobID = job.JobID;
			costing.CostIndex = index;
			costing.Item1 = "Cable";
			costing.Amount1 = 2;
			costing.ItemCost1 = 10;
			costing.TotalCost1 = 20;
			costing.LabourHours = 3;
			costing.HourlyRate = 25;
			costing.LabourCost = 75;
			costing.TotalCost = 95;
			return costing;
		}
	}
}
