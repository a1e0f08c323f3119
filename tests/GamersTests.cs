/*
 * Drives the Manage Gamers screen by registered control names and checks the list box, the saved
 * gamers.txt and the recorded message boxes. Each test wraps its Program in using, since every
 * Program works on the same folder and cache.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Telnorel.Tests
{
	public class GamersTests
	{
		/// <summary>
		/// Copies the items in order into a string array so Assert.Equal can compare whole lists.
		/// </summary>
		static string[] Items(ListBox list)
		{
			string[] items = new string[list.Items.Count];
			list.Items.CopyTo(items, 0);
			return items;
		}

		[Fact]
		public void ManageGamersEditsTheListAndSavesItInOrder()
		{
			using (Program program = new Program("Ann", "Bob"))
			{
				ListBox list = program.Get<ListBox>("listGamers");
				program.Menu("mnuGamers");
				Assert.Equal(new[] { "Ann", "Bob" }, Items(list));
				// Across these two clicks the list gains exactly one entry, the text typed before
				// the second click.
				program.Click("cmdGamerAdd");
				program.Get<TextBox>("txtGamerAdd").Text = "Cid";
				program.Click("cmdGamerAdd");
				Assert.Equal(new[] { "Ann", "Bob", "Cid" }, Items(list));
				// Two Up clicks move Cid from index 2 to 0, and Down moves it back to 1 with the
				// selection following it.
				program.Click("cmdGamerUp");
				program.Click("cmdGamerUp");
				Assert.Equal(new[] { "Cid", "Ann", "Bob" }, Items(list));
				program.Click("cmdGamerDown");
				Assert.Equal(new[] { "Ann", "Cid", "Bob" }, Items(list));
				Assert.Equal(1, list.SelectedIndex);
				program.Click("cmdGamerDelete");
				Assert.Equal(new[] { "Ann", "Bob" }, Items(list));
				// With no selection, Delete reports an error as exactly one message box, whose
				// text starts with the sub's name.
				list.SelectedIndex = -1;
				program.Click("cmdGamerDelete");
				Assert.StartsWith("Error in sub __main_cmdgamerdelete_click", Assert.Single(program.Messages));
				list.SelectedIndex = 0;
				program.Click("cmdGamerDown");
				// Closing only hides frmGamers, since it is not the main form. By then Ann was
				// moved below Bob, so gamers.txt holds Bob then Ann, and lblGamer2 shows the first
				// gamer.
				program.Get<Form>("frmGamers").Close();
				Assert.False(program.Get<Form>("frmGamers").Visible);
				Assert.Equal(new[] { "Bob", "Ann" }, File.ReadAllLines(Path.Combine(Program.Folder, "gamers.txt")));
				Assert.Equal("Bob", program.Text("lblGamer2"));
				program.Click("cmdGamers");
				Assert.Equal(new[] { "Bob", "Ann" }, Items(list));
			}
		}

		[Fact]
		public void AnEmptyListClosesTheProgram()
		{
			using (Program program = new Program("Solo"))
			{
				// Deleting the only gamer and closing writes an empty gamers.txt and leaves the
				// main form disposed.
				program.Click("cmdGamers");
				program.Get<ListBox>("listGamers").SelectedIndex = 0;
				program.Click("cmdGamerDelete");
				program.Get<Form>("frmGamers").Close();
				Assert.Equal(0, new FileInfo(Path.Combine(Program.Folder, "gamers.txt")).Length);
				Assert.True(program.App.mainForm.IsDisposed);
			}
		}
	}
}
