/*
 * Clicks the main window's menu items and checks their effects outside the window: saved
 * application settings, backup files on disk, a started process, console output and grid colours.
 * Each test opens a fresh Database and MainWindow. The backup tests also copy the database into
 * the startup folder, and like the others that touch the file system or environment, they undo
 * what they change in finally blocks, since those paths outlive the fixture. Menu clicks a menu
 * item found by its field name.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IO.Data;
using Xunit;

namespace Tests
{
	// preferences, backup, auto-backup, calculator, show me how, themes
	public class MenuTests
	{
		static void Menu(MainWindow main, string item)
		{
			main.Get<MenuItem>(item).PerformClick();
		}

		// ts.mdb in the folder Mono gives as the program's (Application.StartupPath), for the backups to copy
		static string PlaceDatabase(Database db)
		{
			string placed = Path.Combine(Application.StartupPath, "ts.mdb");
			File.Copy(db.FileName, placed, true);
			return placed;
		}

		[Fact]
		public void PreferencesOkSavesTheSettingsAndCancelDoesNot()
		{
			using (Database db = new Database())
			using (MainWindow main = new MainWindow())
			{
				Dialogs.Run(() => Menu(main, "mnuPreferences"), dialog =>
				{
					RENRAVO.Preferences preferences = (RENRAVO.Preferences)dialog;
					// These are the starting settings the test expects, and Cancel must leave
					// Company unchanged.
					Assert.Equal("Example Trading Ltd", preferences.txtCompanyName.Text);
					Assert.Equal("Sampletown", preferences.txtAddress.Lines[1]);
					Assert.Equal("17.5", preferences.txtVatRate.Text);
					preferences.txtCompanyName.Text = "Nobody Ltd";
					Dialogs.Click("Cancel")(dialog);
				});
				Assert.Equal("Example Trading Ltd", ApplicationSettings.Get().Company);

				Dialogs.Run(() => Menu(main, "mnuPreferences"), dialog =>
				{
					RENRAVO.Preferences preferences = (RENRAVO.Preferences)dialog;
					preferences.txtCompanyName.Text = "Smith & Sons";
					preferences.txtAddress.Text = "2 Mill Lane\r\nTown";
					preferences.txtTel.Text = "01234 567890";
					preferences.txtVatNo.Text = "123 4567 89";
					preferences.txtVatRate.Text = "20";
					Dialogs.Click("OK")(dialog);
				});
				ApplicationSettings settings = ApplicationSettings.Get();
				Assert.Equal("Smith & Sons", settings.Company);
				Assert.Equal(new[] { "2 Mill Lane", "Town" }, settings.CompanyAddress);
				Assert.Equal("01234 567890", settings.Telephone);
				Assert.Equal("123 4567 89", settings.VatNo);
				// The VAT text 20 is stored as the number 20 and the two-line address as its
				// lines, and the company label on the main window is refreshed.
				Assert.Equal(20, settings.VAT);
				Assert.Equal("Smith & Sons", main.Get<Label>("lblCompany").Text);
			}
		}

		[Fact]
		public void BackupCopiesTheDatabaseIntoTheChosenFolderAndAsksBeforeOverwriting()
		{
			using (Database db = new Database())
			using (MainWindow main = new MainWindow())
			{
				string placed = PlaceDatabase(db);
				string folder = Path.Combine(db.Folder, "backups");
				Directory.CreateDirectory(folder);
				string backup = Path.Combine(folder, "cbackup.mdb");
				Action<Form> choose = dialog =>
				{
					// The handler sets the folder on the FolderBrowserDialog that the form holds
					// in its owner field and confirms it; it is reused for all three runs.
					Dialogs.Field<FolderBrowserDialog>(dialog, "owner").SelectedPath = folder;
					Dialogs.Click("OK")(dialog);
				};
				try
				{
					Dialogs.Run(() => Menu(main, "menuItem12"), choose);
					Assert.Equal(File.ReadAllBytes(db.FileName), File.ReadAllBytes(backup));

					// Replacing the backup with different text makes the No answer checkable: the
					// file must still say older afterwards.
					File.WriteAllText(backup, "older");
					Dialogs.Run(() => Menu(main, "menuItem12"), choose,
						Dialogs.Click("No", "A Backup Already exists in this location do you want to overwrite it?"));
					Assert.Equal("older", File.ReadAllText(backup));
					Dialogs.Run(() => Menu(main, "menuItem12"), choose, Dialogs.Click("Yes"));
					Assert.Equal(File.ReadAllBytes(db.FileName), File.ReadAllBytes(backup));
				}
				finally
				{
					// The copy in the startup folder lies outside the Database fixture's folder,
					// so it is removed here.
					File.Delete(placed);
				}
			}
		}

		[Fact]
		public void AutoBackupCopiesTheDatabaseIntoMyDocuments()
		{
			using (Database db = new Database())
			using (MainWindow main = new MainWindow())
			{
				string placed = PlaceDatabase(db);
				string backup = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "cbackup.mdb");
				// This writes to the real My Documents folder, so any existing cbackup.mdb is kept
				// and put back afterwards; otherwise the new file is deleted.
				byte[] kept = File.Exists(backup) ? File.ReadAllBytes(backup) : null;
				try
				{
					// AutoBackup is called by name through main.Call rather than through a menu
					// item.
					main.Call("AutoBackup");
					Assert.Equal(File.ReadAllBytes(db.FileName), File.ReadAllBytes(backup));
				}
				finally
				{
					File.Delete(placed);
					if (kept != null)
						File.WriteAllBytes(backup, kept);
					else
						File.Delete(backup);
				}
			}
		}

		// Mono names a process by the path it was started from
		static Process[] Calculators()
		{
			return Process.GetProcesses().Where(p => Path.GetFileName(p.ProcessName) == "xcalc").ToArray();
		}

		[Fact]
		public void CalculatorStartsCalcExe()
		{
			string path = Environment.GetEnvironmentVariable("PATH");
			string stubs = Path.GetFullPath(Path.Combine(Program.Folder, "..", "..", "..", "..", "stubs", "bin"));
			int[] before = Calculators().Select(p => p.Id).ToArray();
			using (Database db = new Database())
			using (MainWindow main = new MainWindow())
			{
				// Puts stubs/bin first on PATH, using the Unix colon separator, so the calculator
				// command the program starts is looked up there first. PATH is restored in
				// finally.
				Environment.SetEnvironmentVariable("PATH", stubs + ":" + path);
				try
				{
					Menu(main, "menuItem26");
					Process calculator = null;
					// Polls up to 50 times at 100 ms, about 5 seconds, for an xcalc process whose
					// id was not present before the click.
					for (int i = 0; i < 50 && calculator == null; i++)
					{
						System.Threading.Thread.Sleep(100);
						calculator = Calculators().FirstOrDefault(p => !before.Contains(p.Id));
					}
					Assert.NotNull(calculator);
					calculator.Kill();
				}
				finally
				{
					Environment.SetEnvironmentVariable("PATH", path);
				}
			}
		}

		[Fact]
		public void ShowMeHowPrintsMerlinsLines()
		{
			using (Database db = new Database())
			using (MainWindow main = new MainWindow())
			{
				TextWriter console = Console.Out;
				StringWriter printed = new StringWriter();
				// Console output is captured only for the click and is restored in finally even if
				// the click throws.
				Console.SetOut(printed);
				try
				{
					Menu(main, "mnuShowMe");
				}
				finally
				{
					Console.SetOut(console);
				}
				string[] lines = printed.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
				// Empty lines are dropped, so exactly five non-empty lines must be printed, each
				// beginning with Merlin:.
				Assert.Equal(5, lines.Length);
				Assert.All(lines, line => Assert.StartsWith("Merlin: ", line));
				Assert.StartsWith("Merlin: Welcome to Customer Database dotnet.", lines[0]);
			}
		}

		[Fact]
		public void ThemesColourTheGrid()
		{
			using (Database db = new Database())
			using (MainWindow main = new MainWindow())
			{
				DataGrid grid = main.Get<DataGrid>("dataGrid1");
				// menuItem23 and menuItem22 each set the grid's background colour, to LightYellow
				// and Gainsboro.
				main.Get<MenuItem>("menuItem23").PerformClick();
				Assert.Equal(Color.LightYellow, grid.BackColor);
				main.Get<MenuItem>("menuItem22").PerformClick();
				Assert.Equal(Color.Gainsboro, grid.BackColor);
			}
		}
	}
}
