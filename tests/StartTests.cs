/*
 * Starts RENRAVO.exe through its own Main and answers the trial Nagger with OK, then reads what
 * the main window shows into locals and closes it so that Main returns.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
	public class StartTests
	{
		// the Nagger at every start; the trial ended on 2005-06-13, so the list is hidden
		[Fact]
		public void StartShowsTheNaggerThenTheMainWindowWithTheListHidden()
		{
			Form main = null;
			bool listVisible = true;
			string[] menus = null;
			int buttons = 0, tabs = 0;
			Program.Run(
				Dialogs.Click("OK", "Customer Database dotnet - Trial Copy"),
				form =>
				{
					main = form;
					// Read while the window is open; the assertions run after Program.Run has
					// returned.
					listVisible = Dialogs.Field<DataGrid>(form, "dataGrid1").Visible;
					menus = form.Menu.MenuItems.Cast<MenuItem>().Where(m => m.Visible).Select(m => m.Text).ToArray();
					buttons = Dialogs.Field<ToolBar>(form, "toolBar1").Buttons.Count;
					tabs = Dialogs.Field<TabControl>(form, "tabControl1").TabPages.Count;
					form.Close();
				});

			Assert.IsType<RENRAVO.Form1>(main);
			Assert.False(listVisible);
			Assert.Equal(new[] { "&File", "&Tools", "&Settings", "&Help" }, menus);
			Assert.Equal(4, buttons);
			Assert.Equal(4, tabs);
		}
	}
}
