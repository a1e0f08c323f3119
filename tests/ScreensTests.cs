/*
 * Drives the program's secondary screens through the Program harness, with one fresh instance per
 * test that is disposed when its using block ends. Covers the cache size and clearing it,
 * reopening help, resizing each desktop to the screen, finding controls by their registered names,
 * and the cache encryption round trip.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Telnorel.Tests
{
	public class ScreensTests
	{
		[Fact]
		public void SettingsShowsTheCacheSizeAndClearKeepsTheGamerData()
		{
			using (Program program = new Program("Cacher"))
			{
				File.WriteAllBytes(Path.Combine(Program.Cache, "cacher.txt"), new byte[2048]);
				File.WriteAllBytes(Path.Combine(Program.Cache, "game.png"), new byte[4096]);
				program.Menu("mnuSettings2");
				Assert.True(program.Get<Form>("frmSettings").Visible);
				// The expected sizes fit whole kilobytes plus one: the two files hold 6144 bytes
				// and show 7kB, while the 2048 bytes left after clearing show 3kB.
				Assert.Equal("Cache size: 7kB.", program.Text("lblCache"));
				program.Click("cmdClearCache");
				Assert.Equal(new[] { Path.Combine(Program.Cache, "cacher.txt") }, Directory.GetFiles(Program.Cache));
				Assert.Equal("Cache size: 3kB.", program.Text("lblCache"));
			}
		}

		[Fact]
		public void AboutShowsTheHelpAgainAfterItIsClosed()
		{
			using (Program program = new Program("Helper"))
			{
				Form help = program.Get<Form>("frmHelp");
				program.Menu("mnuAbout2");
				Assert.True(help.Visible);
				Assert.Contains("freeware", program.Text("lblHelp"));
				// Closing must only hide the form, because the other About item shows the same
				// object again and the test asserts it is not disposed.
				help.Close();
				Assert.False(help.Visible);
				program.Menu("mnuAbout");
				Assert.True(help.Visible);
				Assert.False(help.IsDisposed);
			}
		}

		[Fact]
		public void ResizeAndInputPanelChangesSizeEachDesktopFromTheScreen()
		{
			using (Program program = new Program("Layout"))
			{
				string[,] pairs = { { "frmGames", "desktop" }, { "frmMain", "desktop2" }, { "frmGamers", "desktop3" }, { "frmHelp", "desktop4" }, { "frmSettings", "desktop5" } };
				for (int pair = 0; pair < 5; pair++)
				{
					Control desktop = program.Get<Control>(pairs[pair, 1]);
					// Shrinking the form by 10 pixels must make its resize handling reset the
					// desktop to the screen width and to the screen height less 52.
					desktop.Height = 10;
					program.Get<Form>(pairs[pair, 0]).Height -= 10;
					Assert.Equal(Screen.PrimaryScreen.Bounds.Height - 52, desktop.Height);
					Assert.Equal(Screen.PrimaryScreen.Bounds.Width, desktop.Width);
					desktop.Height = 10;
				}
				// Every desktop is back at 10, so this one call must restore all five at once.
				CEnhancedObject.MetapelEruim(program.App.__main_hw, EventArgs.Empty);
				for (int pair = 0; pair < 5; pair++)
					Assert.Equal(Screen.PrimaryScreen.Bounds.Height - 52, program.Get<Control>(pairs[pair, 1]).Height);
			}
		}

		[Fact]
		public void ControlsAreFoundByTheirRegisteredNames()
		{
			using (Program program = new Program("Names"))
			{
				Assert.Same(program.Get<Form>("frmGames"), CEnhancedObject.GetControlStringOrRef("main", "frmGames"));
				// Keys in htControls are the fixed name with a leading underscore, lowercased
				// invariantly.
				Assert.Same(program.Get<Control>("gPic3"), program.App.htControls[("_" + Other.FixRuntimeControlName("gPic3", "main")).ToLowerInvariant()]);
				Assert.Equal("__main_flb5", CEnhancedObject.htShemotAzamim[program.App.__main_flb5]);
			}
		}

		[Fact]
		public void CacheComesBackWholeOnlyWithItsPassphrase()
		{
			using (Program program = new Program("Crypt"))
			{
				byte[] plain = new byte[70000];
				new Random(7).NextBytes(plain);
				string source = Path.Combine(Program.Cache, "plain.bin"), stored = Path.Combine(Program.Cache, "stored.txt");
				File.WriteAllBytes(source, plain);
				program.Sub("encryptfile", source, stored);
				File.WriteAllBytes(source + ".cut", new byte[2]);
				// This call has no assertion of its own, so the test only needs it to get past the
				// two-byte file without throwing.
				program.Sub("decryptfile", source + ".cut", source + ".none");
				program.Sub("decryptfile", stored, source + ".back");
				Assert.Equal(plain, File.ReadAllBytes(source + ".back"));
				program.App.var__main_passphrase = "another passphrase";
				program.Sub("decryptfile", stored, source + ".wrong");
				Assert.NotEqual(plain, File.ReadAllBytes(source + ".wrong"));
			}
		}
	}
}
