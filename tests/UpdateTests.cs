/*
 * Exercises cmdUpdate and Update All against feeds and pictures set up through Program.Feed and
 * Program.ServePicture, and checks the messages shown and the files left in the cache. A tag with
 * no feed fails with the download message. A transfer that drops midway leaves no partial files
 * and does not block the next update.
 */
using System;
using System.IO;
using Xunit;

namespace Telnorel.Tests
{
	public class UpdateTests
	{
		[Fact]
		public void UpdateKeepsTheFeedEncryptedAndDownloadsThePictures()
		{
			// The extra feed line holds one game as a name, a picture address, a time and a
			// number, separated by bars.
			Program.Feed("Updater", DateTime.Now, "Space Race|http://gamercard.example/games/spacerace.png|2026-12-01 10:00:00|45");
			Program.ServePicture("avatar.xboxlive.com/avatar/Updater/avatar-body.png");
			Program.ServePicture("gamercard.example/classic/Updater.jpg");
			Program.ServePicture("gamercard.example/tiles/Updater.png");
			using (Program program = new Program("Updater"))
			{
				program.Click("cmdUpdate");
				Assert.Equal(new[] { "Updater was updated succesfully." }, program.Messages);
				// The game name must not appear as plain text, so the cache file is kept
				// encrypted, and the temporary file must be gone.
				Assert.DoesNotContain("Space Race", File.ReadAllText(Path.Combine(Program.Cache, "updater.txt")));
				Assert.False(File.Exists(Path.Combine(Program.Cache, "updater_tmp.txt")));
				foreach (string picture in new[] { "updater_av.png", "updater_gc.png", "updater_tile.png" })
					Assert.True(File.Exists(Path.Combine(Program.Cache, picture)), picture);
				Assert.Equal("Updater", program.Text("lblGamer2"));
			}
		}

		[Fact]
		public void UpdateOfAnUnknownTagCannotDownload()
		{
			using (Program program = new Program("NobodyHere"))
			{
				program.Click("cmdUpdate");
				Assert.Equal(new[] { "Can't download data. Please check your Internet connection and try again." }, program.Messages);
				Assert.False(File.Exists(Path.Combine(Program.Cache, "nobodyhere.txt")));
			}
		}

		[Fact]
		public void DownloadsThatDropMidTransferLeaveNoFileOpenOrPartlyWritten()
		{
			Program.Feed("Dropper", DateTime.Now, "Space Race|http://gamercard.example/games/spacerace.png|2026-12-01 10:00:00|45");
			using (Program program = new Program("Dropper"))
			{
				program.Click("cmdUpdate");
				Program.DropMidTransfer(delegate
				{
					program.Click("cmdGames");
					program.Click("cmdUpdate");
				});
				// Only the updates inside the delegate see the dropped connection, and the first
				// and last calls succeed, which gives the three messages below.
				Assert.False(File.Exists(Path.Combine(Program.Cache, "rep4.gif")));
				Assert.False(File.Exists(Path.Combine(Program.Cache, "dropper_tmp.txt")));
				program.Click("cmdUpdate");
				Assert.Equal(new[] { "Dropper was updated succesfully.", "Can't download data. Please check your Internet connection and try again.", "Dropper was updated succesfully." }, program.Messages);
			}
		}

		[Fact]
		public void UpdateAllUpdatesEveryGamerSilently()
		{
			Program.Feed("AllOne", DateTime.Now);
			Program.Feed("AllTwo", DateTime.Now);
			using (Program program = new Program("AllOne", "AllTwo"))
			{
				program.Click("cmdGamerRight2");
				program.Menu("mnuUpdateAll2");
				// A single message for the whole run shows that no per-gamer messages appear, and
				// the first gamer is shown again afterwards.
				Assert.Equal(new[] { "All gamers have been updated." }, program.Messages);
				Assert.True(File.Exists(Path.Combine(Program.Cache, "allone.txt")));
				Assert.True(File.Exists(Path.Combine(Program.Cache, "alltwo.txt")));
				Assert.Equal("AllOne", program.Text("lblGamer2"));
			}
		}
	}
}
