/*
 * Serves a feed of seven games for Player, updates it and opens the games screen. The tests then
 * check the gamer labels, each game row's name, last-played text and bar, paging that stays within
 * one and the page count, the offer to update a gamer with no data, and gamer arrows that wrap.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Telnorel.Tests
{
	public class GamesTests
	{
		/// <summary>
		/// Seven games give Math.Ceiling(7 / 5d) = 2 pages, so lblGames starts at "1/2". Games 1 to
		/// 3 are dated today, yesterday and three days ago from now, so the last-played texts hold
		/// on any day. The caller disposes the returned Program.
		/// </summary>
		static Program ShowGames()
		{
			DateTime now = DateTime.Now;
			Program.Feed("Player", now,
				"Game 1|http://gamercard.example/games/1.png|" + now.ToString("yyyy-MM-dd") + " 00:00:00|45",
				"Game 2|http://gamercard.example/games/2.png|" + now.AddDays(-1).ToString("yyyy-MM-dd") + " 10:00:00|100",
				"Game 3|http://gamercard.example/games/3.png|" + now.AddDays(-3).ToString("yyyy-MM-dd") + " 10:00:00|0",
				"Game 4|http://gamercard.example/games/4.png|2026-01-01 10:00:00|10",
				"Game 5|http://gamercard.example/games/5.png|2026-01-01 10:00:00|10",
				"Game 6|http://gamercard.example/games/6.png|2026-01-01 10:00:00|10",
				"Game 7|http://gamercard.example/games/7.png|2026-01-01 10:00:00|10");
			Program program = new Program("Player");
			// Update runs before Games; without it the gamer has no data, the case
			// AGamerWithNoDataIsOfferedAnUpdate covers.
			program.Click("cmdUpdate");
			program.Click("cmdGames");
			return program;
		}

		[Fact]
		public void GamesScreenShowsTheGamerAndFiveGames()
		{
			using (Program program = ShowGames())
			{
				Assert.True(program.Get<Form>("frmGames").Visible);
				// Score and zone come from the gamer line that Program.Feed writes: 12345 shown
				// with a group separator, and the zone Pro.
				Assert.Equal("Score: 12,345", program.Text("lblScore"));
				Assert.Equal("Zone:  Pro", program.Text("lblZone"));
				Assert.Equal("1/2", program.Text("lblGames"));
				Assert.Equal("Game 1", program.Text("gName1"));
				Assert.Equal("Last Played: today.", program.Text("gLast1"));
				Assert.Equal("Last Played: yesterday.", program.Text("gLast2"));
				Assert.Equal("Last Played: 3 days ago (" + DateTime.Now.AddDays(-3).DayOfWeek + ")", program.Text("gLast3"));
				// The foreground bar is the percent of the back bar's width: at 45 percent and a
				// width of 200 it is 90. Game 2, at 100 percent, fills its back bar.
				Assert.Equal((int)Math.Round(45 * program.Get<Control>("gPercBack1").Width / 100d), program.Get<Control>("gPercFore1").Width);
				Assert.Equal(program.Get<Control>("gPercBack2").Width, program.Get<Control>("gPercFore2").Width);
				for (int row = 1; row <= 5; row++)
					Assert.True(program.Get<Control>("gName" + row).Visible);
			}
		}

		[Fact]
		public void PagesStayWithinOneAndMaxpages()
		{
			using (Program program = ShowGames())
			{
				// Prev on page 1 leaves "1/2". Next shows page 2, whose first row reads index
				// (2-1)*5+1 = 6, so rows 1 and 2 show Games 6 and 7. Rows 3 to 5 hide, because
				// their entries lie past the last game.
				program.Click("cmdPrev");
				Assert.Equal("1/2", program.Text("lblGames"));
				program.Click("cmdNext");
				Assert.Equal("2/2", program.Text("lblGames"));
				Assert.Equal("Game 6", program.Text("gName1"));
				Assert.Equal("Game 7", program.Text("gName2"));
				Assert.True(program.Get<Control>("gName2").Visible);
				for (int row = 3; row <= 5; row++)
					Assert.False(program.Get<Control>("gName" + row).Visible);
				// The menu items page like the buttons, and Next on the last page stays at "2/2".
				program.Menu("mnuNext");
				Assert.Equal("2/2", program.Text("lblGames"));
				program.Menu("mnuPrev");
				Assert.Equal("1/2", program.Text("lblGames"));
				Assert.Equal("Game 1", program.Text("gName1"));
			}
		}

		[Fact]
		public void AGamerWithNoDataIsOfferedAnUpdate()
		{
			using (Program program = new Program("NoData"))
			{
				// Answering No declines the offered update, so the message is the only one and
				// frmGames stays hidden.
				program.Answer = DialogResult.No;
				program.Click("cmdGames");
				Assert.Equal(new[] { "Oops, no data found for NoData. Update now?" }, program.Messages);
				Assert.False(program.Get<Form>("frmGames").Visible);
			}
		}

		[Fact]
		public void ArrowsWrapAtBothEnds()
		{
			using (Program program = new Program("One", "Two", "Three"))
			{
				// Left from the first gamer wraps to the last, and Right from the last wraps to
				// index 0.
				program.Click("cmdGamerLeft2");
				Assert.Equal("Three", program.Text("lblGamer2"));
				program.Click("cmdGamerRight2");
				Assert.Equal("One", program.Text("lblGamer2"));
				program.Click("cmdGamerRight2");
				Assert.Equal("Two", program.Text("lblGamer2"));
			}
		}
	}
}
