/*
 * Checks the state at start-up: the first gamer shown on frmMain, the gamer manager opening when
 * no tags are given, and an online status that depends on how old a gamer's feed time is.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Telnorel.Tests
{
	public class StartTests
	{
		[Fact]
		public void ShowsTheFirstGamerOnTheMainScreen()
		{
			using (Program program = new Program("RedFox", "BlueOwl"))
			{
				Assert.Same(program.Get<Form>("frmMain"), program.App.mainForm);
				Assert.True(program.Get<Form>("frmMain").Visible);
				Assert.Equal("RedFox", program.Text("lblGamer2"));
				// RedFox has no feed set up, so no update time is known.
				Assert.Equal("Updated: Never.", program.Text("lblLastUpdated"));
				Assert.False(program.Get<Form>("frmGamers").Visible);
				Assert.Empty(program.Messages);
			}
		}

		[Fact]
		public void WithNoGamersOpensManageGamers()
		{
			using (Program program = new Program())
			{
				Assert.True(program.Get<Form>("frmMain").Visible);
				Assert.True(program.Get<Form>("frmGamers").Visible);
				Assert.Empty(program.Get<ListBox>("listGamers").Items);
			}
		}

		[Fact]
		public void StatusShowsOnlyWhileTheDataIsAtMost14MinutesOld()
		{
			DateTime fresh = DateTime.Now;
			// Fresh is fed with the current time and Stale 20 minutes earlier, on either side of
			// the 14-minute limit.
			Program.Feed("Fresh", fresh);
			Program.Feed("Stale", DateTime.Now.AddMinutes(-20));
			using (Program program = new Program("Fresh", "Stale"))
			{
				program.Click("cmdUpdate");
				Assert.Equal("Online", program.Text("lblStatus"));
				Assert.True(program.Get<Label>("lblStatus").Visible);
				Assert.Equal("Updated: " + fresh.DayOfWeek + " " + fresh.ToString("MM/dd/yyyy HH:mm"), program.Text("lblLastUpdated"));
				program.Click("cmdGamerRight2");
				program.Click("cmdUpdate");
				Assert.False(program.Get<Label>("lblStatus").Visible);
			}
		}
	}
}
