using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
namespace Telnorel
{
	public partial class b4p
	{
		/// <summary>
		/// Reads the stored feed of var__main_gamertag: line 1 is the gamer, split into
		/// var__main_liveinfogamer [0..6], and each further line is one game, kept whole in
		/// var__main_liveinfogames from index 1 through the end of the last page of five. With no
		/// stored feed the gamer is seven empty strings and numgames is "0".
		/// </summary>
		private string __main_loadgamer()
		{
			string feedName = "";
			string line = "";
			ArrayList games = new ArrayList();
			try
			{
				var__main_liveinfogamer = new string[] {"", "", "", "", "", "", ""};
				var__main_liveinfogames = new string[] {""};
				var__main_numgames = "0";
				var__main_maxpages = "0";
				feedName = b4pdir + "\\cache\\" + var__main_gamertag.ToLower(cul);
				if ((File.Exists(Path.Combine(b4pdir, feedName + ".txt"))).ToString(cul).ToLower(cul) == "true")
				{
					// The feed is decrypted to a temporary file that is deleted once read.
					__main_decryptfile(feedName + ".txt", feedName + "_tmp.txt");
					htStreams.Add("_main_c1", new CStreamReader(Path.Combine(b4pdir, feedName + "_tmp.txt"), System.Text.Encoding.UTF8));
					line = ((StreamReader)htStreams["_main_c1"]).ReadLine();
					if (line != null)
					{
						string[] fields = line.Split("|".ToCharArray());
						Array.Copy(fields, var__main_liveinfogamer, Math.Min(fields.Length, var__main_liveinfogamer.Length));
						line = ((StreamReader)htStreams["_main_c1"]).ReadLine();
					}
					while (line != null)
					{
						games.Add(line);
						line = ((StreamReader)htStreams["_main_c1"]).ReadLine();
					}
					if (htStreams.Contains("_main_c1"))
					{
						((IStream)htStreams["_main_c1"]).Close();
						htStreams.Remove("_main_c1");
						GC.Collect();
					}
					File.Delete(Path.Combine(b4pdir, feedName + "_tmp.txt"));
					int pages = (int)Math.Ceiling(games.Count / 5d);
					var__main_numgames = games.Count.ToString(cul);
					var__main_maxpages = pages.ToString(cul);
					// setgameinfo reads index (page-1)*5+row, so the array runs to the end of the
					// last page and the entries past the last game stay empty.
					var__main_liveinfogames = new string[pages * 5 + 1];
					games.CopyTo(var__main_liveinfogames, 1);
				}
				return "";
			}
			catch (Exception e)
			{
				ShowError(e, "__main_loadgamer");
				return "";
			}
		}
		/// <summary>
		/// Shows the cached picture of url in gPic&lt;gnum&gt; and sets var__main_cachedpic to
		/// "true", or leaves the picture blank and sets it to "false" when none is cached.
		/// </summary>
		private string __main_loadcachedgamepic(string var__main_gnum, string var__main_url)
		{
			string picName = "";
			try
			{
				picName = b4pdir + "\\cache\\" + __main_getfilename(var__main_url);
				EnhancedControls.CEnhancedImage gamePic = (EnhancedControls.CEnhancedImage)htControls[(("_" + Telnorel.Other.FixRuntimeControlName("gPic" + var__main_gnum, "main")).ToLower(cul))];
				gamePic.MyBitmap = this.Other.GetBitmapFromString("");
				var__main_cachedpic = "false";
				if ((File.Exists(Path.Combine(b4pdir, picName))).ToString(cul).ToLower(cul) == "true")
				{
					gamePic.MyBitmap = this.Other.GetBitmapFromString(picName);
					var__main_cachedpic = "true";
				}
				return "";
			}
			catch (Exception e)
			{
				ShowError(e, "__main_loadcachedgamepic");
				return "";
			}
		}
		/// <summary>
		/// Sets the page of games, and lblGames shows it as page/maxpages.
		/// </summary>
		private string __main_setpage(string var__main_newpage)
		{
			try
			{
				var__main_page = var__main_newpage;
				__main_lblgames.Text = var__main_page + "/" + var__main_maxpages;
				return "";
			}
			catch (Exception e)
			{
				ShowError(e, "__main_setpage");
				return "";
			}
		}
		/// <summary>
		/// The five game rows start below the gamer band, which ends at 82: row i sits at
		/// offset1 + i * offset2, so row 1 is at 85 and row 5 ends at 298, above the paging row at
		/// 315. ctop, cleft and cright are the Anchor values Top, Left and Right.
		/// </summary>
		private string __main_resizefordevice()
		{
			try
			{
				var__main_offset1 = "40";
				var__main_offset2 = "45";
				var__main_ctop = "1";
				var__main_cleft = "4";
				var__main_cright = "8";
				return "";
			}
			catch (Exception e)
			{
				ShowError(e, "__main_resizefordevice");
				return "";
			}
		}
		/// <summary>
		/// Steps to the next gamer, wrapping from the last one (totgamers-1) to index 0.
		/// </summary>
		private string __main_cmdgamerright_click()
		{
			try
			{
				if(((var__main_curgamer == "") ? 0 : double.Parse(var__main_curgamer, cul)) < ((var__main_totgamers == "") ? 0 : double.Parse(var__main_totgamers, cul))-1)
				{
					var__main_curgamer = (((var__main_curgamer == "") ? 0 : double.Parse(var__main_curgamer, cul))+1).ToString(cul);
				}
				else
				{
					var__main_curgamer = "0";
				}
				var__main_gamertag = var__main_gamers[(int)((var__main_curgamer == "") ? 0 : double.Parse(var__main_curgamer, cul))] ?? "";
				__main_lblgamer.Text = var__main_gamertag;
				__main_lblgamer2.Text = var__main_gamertag;
				__main_showgamer();
				return "";
			}
			catch (Exception e)
			{
				ShowError(e, "__main_cmdgamerright_click");
				return "";
			}
		}
		private string __main_flb_resize()
		{
			try
			{
				__main_rearrangeform();
				return "";
			}
			catch (Exception e)
			{
				ShowError(e, "__main_flb_resize");
				return "";
			}
		}
		/// <summary>
		/// Fills the list with gamers 0..totgamers-1 each time Manage Gamers is shown.
		/// </summary>
		private string __main_frmgamers_show()
		{
			string gamerIndex = "";
			try
			{
				__main_listgamers.Items.Clear();
				gamerIndex = "0";
				while(((gamerIndex == "") ? 0 : double.Parse(gamerIndex, cul)) <= ((var__main_totgamers == "") ? 0 : double.Parse(var__main_totgamers, cul))-1)
				{
					__main_listgamers.Items.Add(var__main_gamers[(int)double.Parse(gamerIndex, cul)]);
					gamerIndex = (double.Parse(gamerIndex, cul)+1).ToString(cul);
				}
				return "";
			}
			catch (Exception e)
			{
				ShowError(e, "__main_frmgamers_show");
				return "";
			}
		}
	}
}
