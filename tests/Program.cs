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
			HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
			Exception failure = null;
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
				if (top == null || seen.Contains(top))
					return;
				seen.Add(top);
				try
				{
					if (queue.Count == 0)
						throw new Exception("Unexpected window: " + Text(top));
					queue.Dequeue()(top);
				}
				catch (Exception ex)
				{
					failure = failure ?? ex;
					top.Close();
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Dispose();
			}
			if (failure != null)
				throw failure;
			Assert.True(queue.Count == 0, queue.Count + " window(s) never opened");
		}

		// what a window says: a message box's message, else its title
		public static string Text(Form form)
		{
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
				Find<Button>(form, b => b.Text.Replace("&", "") == button).PerformClick();
			};
		}

		public static T Find<T>(Control root, Func<T, bool> match) where T : Control
		{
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
				return owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(owner, args);
			}
			catch (TargetInvocationException ex)
			{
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
			Dialogs.Run(() => AppDomain.CurrentDomain.ExecuteAssembly(typeof(RENRAVO.Form1).Assembly.Location), answers);
			started = true;
		}

		// RENRAVO.exe started and closed once, so that it is the entry assembly: its settings (bin.in) lie beside it
		public static void EnsureStarted()
		{
			if (!started)
				Run(Dialogs.Click("OK"), main => main.Close());
		}

		// the settings file removed: the next ApplicationSettings.Get gives the defaults
		public static void ResetSettings()
		{
			EnsureStarted();
			File.Delete(Path.Combine(Folder, "bin.in"));
		}
	}

	/// <summary>
	/// A fresh ts.mdb made from the schema, in a folder of its own that is the working directory.
	/// </summary>
	class Database : IDisposable
	{
		private string previous = Environment.CurrentDirectory;
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "renravo-" + Guid.NewGuid().ToString("N"));

		public Database()
		{
			Directory.CreateDirectory(Folder);
			Execute(File.ReadAllText(Path.Combine(Program.Folder, "ts.sql")));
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
			Environment.CurrentDirectory = previous;
			Directory.Delete(Folder, true);
		}
	}
}
