/*
 * Handlers and helpers for the main form step through a list of gamertags, fill labels and
 * pictures for the current gamer and their games, and keep downloaded images in a cache folder
 * under b4pdir. Images come from savepicfromweb, and callers then check that the cache file exists
 * and load the bitmap only if it does. Avatar changes are animated: avatarslide clears
 * var__main_token and starts timer1, timer1_tick moves the picture until a limit and sets the
 * token, and setgameravatar pumps events while it waits. Numbers travel as strings parsed and
 * formatted with cul. Each method catches its own exceptions and reports them through ShowError,
 * except savepicfromweb and deleteit, which re-enter themselves once through an err__ flag so
 * their errors stay silent.
 */
using System;
using System.IO;
using System.Windows.Forms;
namespace Telnorel
{
	public partial class b4p
	{
		/// <summary>
		/// Refreshes every gamer in var__main_gamers by index, from 0 to totgamers-1, then shows
		/// one summary message and returns the display to the first gamer.
		/// </summary>
		private string __main_updateall()
		{
			string loopIndex = "";
			double lastIndex = 0;
			double loopCounter = 0;
			
			try
			{
				loopIndex = "0";
				// An empty totgamers gives lastIndex -1, so the loop is skipped, but the message
				// still appears and index 0 is still read. With totgamers "3", the loop visits 0,
				// 1 and 2.
				lastIndex = ((var__main_totgamers == "") ? 0 : double.Parse(var__main_totgamers, cul))-1;
				loopCounter = double.Parse(loopIndex, cul);
				while(loopCounter <= lastIndex)
				{
					var__main_gamertag = var__main_gamers[(int)((loopIndex == "") ? 0 : double.Parse(loopIndex, cul))] ?? "";
					// This passes "true", while the single-gamer button passes "false".
					__main_updategamer("true");
					loopCounter = loopCounter + 1;
					loopIndex = loopCounter.ToString(cul);
				}
				MessageBox.Show("All gamers have been updated.", "", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				// After the loop the current gamer is index 0, so curgamer is reset to match
				// before the display is redrawn.
				var__main_gamertag = var__main_gamers[0] ?? "";
				var__main_curgamer = "0";
				__main_showgamer();
				return "";
			}
			catch (Exception e)
			{
				ShowError(e, "__main_updateall");
				return "";
			}
		}
		/// <summary>
		/// Turns a stored date string into a relative phrase. The year, month and day are read from
		/// offsets 0, 5 and 8, so the input is expected in year-month-day order.
		/// </summary>
		private string __main_formattadata(string var__main_ladata)
		{
			string day = "";
			string month = "";
			string year = "";
			string daysAgo = "";
			string dateTicks = "";
			
			try
			{
				if ((((var__main_ladata.Length).ToString(cul) == "0")))
				{
					// An empty string means the item was never played. Nothing below is parsed.
					return "Never.";
				}
				day = this.Other.SubString(var__main_ladata, 8, 2);
				month = this.Other.SubString(var__main_ladata, 5, 2);
				year = this.Other.SubString(var__main_ladata, 0, 4);
				// The date is rebuilt as month/day/year and parsed with dateFormat. Its ticks are
				// kept as a string and turned back into a DateTime for each use below.
				dateTicks = 	this.Other.DateTimeParse(month + "/" + day + "/" + year, dateFormat).ToString(cul);
				// The day count comes from datediff with "d", between the parsed date and today,
				// both formatted with dateFormat.
				daysAgo = __main_datediff("d", new DateTime((long)((dateTicks == "") ? 0 : double.Parse(dateTicks, cul))).ToString(dateFormat, cul), DateTime.Now.ToString(dateFormat, cul));
				if ((LCompareEqual(daysAgo, "0")))
				{
					return "today.";
				}
				else
				{
					if ((LCompareEqual(daysAgo, "1")))
					{
						return "yesterday.";
					}
					else
					{
						// The day count picks a bucket: 0 gives today, 1 gives yesterday, below 7
						// gives "N days ago (weekday)", 7 to 13 gives last week, 14 to 20 gives 2
						// weeks ago, and anything else gives the weekday and the full date. For
						// example, 9 days gives " last week (" plus the weekday.
						if (((daysAgo == "") ? 0 : double.Parse(daysAgo, cul)) < 7)
						{
							return daysAgo + " days ago (" + new DateTime((long)((dateTicks == "") ? 0 : double.Parse(dateTicks, cul))).DayOfWeek.ToString(cul) + ")";
						}
						else
						{
							if (((daysAgo == "") ? 0 : double.Parse(daysAgo, cul)) < 14)
							{
								return " last week (" + new DateTime((long)((dateTicks == "") ? 0 : double.Parse(dateTicks, cul))).DayOfWeek.ToString(cul) + ")";
							}
							else
							{
								if (((daysAgo == "") ? 0 : double.Parse(daysAgo, cul)) < 21)
								{
									return " 2 weeks ago (" + new DateTime((long)((dateTicks == "") ? 0 : double.Parse(dateTicks, cul))).DayOfWeek.ToString(cul) + ")";
								}
								else
								{
									return (new DateTime((long)((dateTicks == "") ? 0 : double.Parse(dateTicks, cul))).DayOfWeek.ToString(cul) + " " + new DateTime((long)((dateTicks == "") ? 0 : double.Parse(dateTicks, cul))).ToString(dateFormat, cul));
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				ShowError(e, "__main_formattadata");
				return "";
			}
		}
		/// <summary>
		/// The direction argument is not read here. timer1_tick reads var__main_slidewhere instead,
		/// so callers set that field before calling.
		/// </summary>
		private string __main_avatarslide(string var__main_where)
		{
			
			try
			{
				// The token stays "false" until timer1_tick stops the timer. Waiting loops poll
				// it.
				var__main_token = "false";
				__main_timer1.Enabled = true;
				return "";
			}
			catch (Exception e)
			{
				ShowError(e, "__main_avatarslide");
				return "";
			}
		}
		/// <summary>
		/// Finds a control on the "main" form by name, then sets one of its properties by name and
		/// string value through the shared __main_dobj wrapper.
		/// </summary>
		private string __main_changeproperty(string var__main_pcontrol, string var__main_pproperty, string var__main_pvalue)
		{
			
			try
			{
				__main_dobj.FromControl((Control)CEnhancedObject.GetControlStringOrRef("main", var__main_pcontrol));
				__main_dobj.SetProperty(var__main_pproperty, var__main_pvalue);
				return "";
			}
			catch (Exception e)
			{
				ShowError(e, "__main_changeproperty");
				return "";
			}
		}
		private string __main_cmdupdate_click()
		{
			
			try
			{
				__main_updategamer("false");
				return "";
			}
			catch (Exception e)
			{
				ShowError(e, "__main_cmdupdate_click");
				return "";
			}
		}
		/// <summary>
		/// Replaces the avatar picture in three steps: slide the old one out, load the new image,
		/// slide it back in.
		/// </summary>
		private string __main_setgameravatar()
		{
			
			try
			{
				// The gamercard picture and status text are cleared first, so stale data is not
				// shown during the animation.
				__main_picgamercard.MyBitmap = this.Other.GetBitmapFromString("");
				__main_lblstatus.Text = "";
				var__main_slidewhere = "out";
				__main_avatarslide(var__main_slidewhere);
				// This busy-waits with Application.DoEvents so timer1 ticks can run. Without the
				// pump, the token would never change and the loop would not end.
				while(LCompareEqual(var__main_token, "false"))
				{
					Application.DoEvents();
				}
				// The picture is cleared before loading, so it stays empty if neither the cache
				// nor the download gives a file.
				__main_picavatar.MyBitmap = this.Other.GetBitmapFromString("");
				// The cache name is the lower-cased gamertag plus "_av.png". The download below
				// writes to the same name.
				if (((File.Exists(Path.Combine(b4pdir, b4pdir + "\\cache\\" + var__main_gamertag.ToLower(cul) + "_av.png"))).ToString(cul)).ToLower(cul) == "true")
				{
					__main_picavatar.MyBitmap = this.Other.GetBitmapFromString(b4pdir + "\\cache\\" + var__main_gamertag.ToLower(cul) + "_av.png");
				}
				else
				{
					// Spaces in the gamertag are replaced by %20 to build the request path.
					__main_savepicfromweb("http://avatar.xboxlive.com/avatar/" + var__main_gamertag.Replace(" ", "%20") + "/avatar-body.png", var__main_gamertag.ToLower(cul) + "_av.png");
					if (((File.Exists(Path.Combine(b4pdir, b4pdir + "\\cache\\" + var__main_gamertag.ToLower(cul) + "_av.png"))).ToString(cul)).ToLower(cul) == "true")
					{
						__main_picavatar.MyBitmap = this.Other.GetBitmapFromString(b4pdir + "\\cache\\" + var__main_gamertag.ToLower(cul) + "_av.png");
					}
				}
				var__main_slidewhere = "in";
				__main_avatarslide(var__main_slidewhere);
				// The second wait covers the slide back in. The method returns only once the
				// picture is in place.
				while(LCompareEqual(var__main_token, "false"))
				{
					Application.DoEvents();
				}
				return "";
			}
			catch (Exception e)
			{
				ShowError(e, "__main_setgameravatar");
				return "";
			}
		}
		private string __main_mnuaddgamer_click()
		{
			
			try
			{
				return "";
			}
			catch (Exception e)
			{
				ShowError(e, "__main_mnuaddgamer_click");
				return "";
			}
		}
		private string __main_showsettings()
		{
			
			try
			{
				// The cache size is read each time the settings form opens, so the label reflects
				// the latest downloads.
				__main_lblcache.Text = "Cache size: " + __main_checkcache() + "kB.";
				__main_frmsettings.show();
				return "";
			}
			catch (Exception e)
			{
				ShowError(e, "__main_showsettings");
				return "";
			}
		}
		/// <summary>
		/// Fills the labels and picture of one of five game slots on the current page from
		/// var__main_liveinfogames. A missing entry hides that slot instead.
		/// </summary>
		private string __main_setgameinfo(string var__main_gnum)
		{
			string result = "";
			string gameIndex = "";
			
			try
			{
				// The overall game index is (page-1)*5 + slot. For example, page 2 and slot 3 give
				// index 8.
				gameIndex = (((((var__main_page == "") ? 0 : double.Parse(var__main_page, cul))-1) * 5) + ((var__main_gnum == "") ? 0 : double.Parse(var__main_gnum, cul))).ToString(cul);
				// Each entry is a |-separated record. Field 0 is the name, field 1 is the picture
				// URL, field 2 is the last-played date and field 3 is the percentage.
				if(!string.IsNullOrEmpty(var__main_liveinfogames[(int)((gameIndex == "") ? 0 : double.Parse(gameIndex, cul))]))
				{
					var__main_gameinfo = var__main_liveinfogames[(int)((gameIndex == "") ? 0 : double.Parse(gameIndex, cul))].Split("|".ToCharArray());
					((EnhancedControls.CEnhancedLabel)htControls[(("_" + Telnorel.Other.FixRuntimeControlName("gName" + var__main_gnum, "main")).ToLower(cul))]).Text = var__main_gameinfo[0];
					((EnhancedControls.CEnhancedLabel)htControls[(("_" + Telnorel.Other.FixRuntimeControlName("gLast" + var__main_gnum, "main")).ToLower(cul))]).Text = ("Last Played: " + __main_formattadata(var__main_gameinfo[2]));
					// The foreground bar width is percent/100 of the background bar width, rounded
					// in unscaled units and then scaled by fixX. For example, 40 percent of a
					// 200-unit bar with fixX 1 gives 80. An empty percentage gives width 0.
					string percentText = var__main_gameinfo[3];
					((EnhancedControls.CEnhancedLabel)htControls[(("_" + Telnorel.Other.FixRuntimeControlName("gPercFore" + var__main_gnum, "main")).ToLower(cul))]).Width = (int)(Math.Round(((percentText == null) ? 0 : double.Parse((percentText == "") ? "0" : percentText, cul)) * (((EnhancedControls.CEnhancedLabel)htControls[(("_" + Telnorel.Other.FixRuntimeControlName("gPercBack" + var__main_gnum, "main")).ToLower(cul))]).Width / fixX)/100,0) * fixX);
					// The picture is first tried from the cache. var__main_cachedpic tells whether
					// that worked, and only a miss triggers a download and a second load.
					__main_loadcachedgamepic(var__main_gnum, var__main_gameinfo[1]);
					if ((!LCompareEqual(var__main_cachedpic, "true")).ToString(cul).ToLower(cul) == "true")
					{
						// An empty name makes savepicfromweb derive the cache file name from the
						// URL.
						__main_savepicfromweb(var__main_gameinfo[1], "");
						__main_loadcachedgamepic(var__main_gnum, var__main_gameinfo[1]);
					}
				}
				else
				{
					((Control)htControls[(("_" + Telnorel.Other.FixRuntimeControlName("gName" + var__main_gnum, "main")).ToLower(cul))]).Visible = false;
					((Control)htControls[(("_" + Telnorel.Other.FixRuntimeControlName("gLast" + var__main_gnum, "main")).ToLower(cul))]).Visible = false;
					((Control)htControls[(("_" + Telnorel.Other.FixRuntimeControlName("gPercBack" + var__main_gnum, "main")).ToLower(cul))]).Visible = false;
					((Control)htControls[(("_" + Telnorel.Other.FixRuntimeControlName("gPercFore" + var__main_gnum, "main")).ToLower(cul))]).Visible = false;
					((Control)htControls[(("_" + Telnorel.Other.FixRuntimeControlName("gPic" + var__main_gnum, "main")).ToLower(cul))]).Visible = false;
				}
			}
			catch (Exception e)
			{
				ShowError(e, "__main_setgameinfo");
				return "";
			}

			// result is never assigned, so a normal run returns "".
			return result;
		}
		private string __main_mnuexit_click()
		{
			
			try
			{
				// Closing the main form is preferred when it exists. CloseProgram is the fallback
				// when there is no form.
				if(mainForm != null)
				{
					mainForm.Close();
				}
				else
				{
					CloseProgram();
				}
				return "";
			}
			catch (Exception e)
			{
				ShowError(e, "__main_mnuexit_click");
				return "";
			}
		}
		/// <summary>
		/// Sizes desktop2 to the screen width and to the screen height minus 52 scaled units, minus
		/// the input panel height when that panel is shown.
		/// </summary>
		private string __main_rearrangeform2()
		{
			string height = "";
			
			try
			{
				if ((__main_hw.SIPEnabled.ToString(cul)).ToLower(cul) == "true")
				{
					// Heights are worked in unscaled units by dividing by fixY. SIPHeight is
					// subtracted in those units before scaling back. For example, a screen height
					// of 320 with scaleY and fixY both 1 gives 268, or 188 with an 80-unit panel.
					height = (((Screen.PrimaryScreen.Bounds.Height-(52 * scaleY))/fixY) - __main_hw.SIPHeight).ToString(cul);
				}
				else
				{
					height = ((Screen.PrimaryScreen.Bounds.Height-(52 * scaleY))/fixY).ToString(cul);
				}
				__main_desktop2.Height = (int)(((height == "") ? 0 : double.Parse(height, cul)) * fixY);
				__main_desktop2.Width = (int)((Screen.PrimaryScreen.Bounds.Width/fixX) * fixX);
				return "";
			}
			catch	(Exception e)
			{
				ShowError(e, "__main_rearrangeform2");
				return "";
			}
		}
		/// <summary>
		/// Decrypts source into target. The source holds chunks, each an Int32 length followed by
		/// that many bytes, and each chunk is decrypted on its own with var__main_passphrase and
		/// appended to target.
		/// </summary>
		private string __main_decryptfile(string var__main_source, string var__main_target)
		{
			string chunkLength = "";
			
			try
			{
				// The stream key "_main_c1" is also used by savepicfromweb. Both methods remove it
				// when they finish, including in their error paths.
				htStreams.Add("_main_c1", new CStreamRandom(Path.Combine(b4pdir, var__main_source), FileMode.OpenOrCreate, FileAccess.ReadWrite));
				if(htControls["__main_reader"] != null)
				{
					// Before a reader or writer field is replaced, the old object's entry in
					// htShemotAzamim is removed, then the new one is registered under the same
					// name.
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_reader"]);
				}
				__main_reader = new BinaryFile.BinaryFile(htStreams["_main_c1"] as Stream, false);
				htControls["__main_reader"] = __main_reader;
				CEnhancedObject.htShemotAzamim[__main_reader] = "__main_reader";
				// The target is deleted first because OpenOrCreate would keep old bytes past the
				// end of shorter new output.
				if ((File.Exists(Path.Combine(b4pdir, var__main_target))).ToString(cul).ToLower(cul) == "true")
				{
					File.Delete(Path.Combine(b4pdir, var__main_target));
				}
				htStreams.Add("_main_c2", new CStreamRandom(Path.Combine(b4pdir, var__main_target), FileMode.OpenOrCreate, FileAccess.ReadWrite));
				if(htControls["__main_writer"] != null)
				{
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_writer"]);
				}
				__main_writer = new BinaryFile.BinaryFile(htStreams["_main_c2"] as Stream, false);
				htControls["__main_writer"] = __main_writer;
				CEnhancedObject.htShemotAzamim[__main_writer] = "__main_writer";
				chunkLength = (__main_reader.ReadInt32()).ToString(cul);
				// The var__main_secret buffer is reallocated only when a chunk length differs from
				// its current size, so runs of equal-length chunks reuse one array.
				if(!RCompareEqual(var__main_secret.GetLength(0).ToString(cul), chunkLength))
				{
					var__main_secret = new byte[(int)((chunkLength == "") ? 0 : double.Parse(chunkLength, cul))];
				}
				__main_reader.ReadBytes(var__main_secret, (int)((chunkLength == "") ? 0 : double.Parse(chunkLength, cul)));
				while(true)
				{
					var__main_data = __main_crypto.Decrypt(var__main_passphrase, var__main_secret);
					__main_writer.WriteBytes(var__main_data);
					// The loop ends when the reader reaches the end of the file. For example, two
					// 16-byte chunks make 40 bytes: after the first chunk the position is 20, and
					// after the second it is 40, so the loop stops after writing it. An empty
					// source makes ReadInt32 fail, and the catch block closes both streams.
					if((__main_reader.Position).ToString(cul) == (__main_reader.Length).ToString(cul))
					{
						break;
					}
					chunkLength = (__main_reader.ReadInt32()).ToString(cul);
					if(!RCompareEqual(var__main_secret.GetLength(0).ToString(cul), chunkLength))
					{
						var__main_secret = new byte[(int)((chunkLength == "") ? 0 : double.Parse(chunkLength, cul))];
					}
					__main_reader.ReadBytes(var__main_secret, (int)((chunkLength == "") ? 0 : double.Parse(chunkLength, cul)));
				}
				// Both streams are closed and removed from htStreams on success, so the keys are
				// free for the next use and the files are not left open.
				if(htStreams.Contains("_main_c1"))
				{
					((IStream)htStreams["_main_c1"]).Close();
					htStreams.Remove("_main_c1");
					GC.Collect();
				}
				if(htStreams.Contains("_main_c2"))
				{
					((IStream)htStreams["_main_c2"]).Close();
					htStreams.Remove("_main_c2");
					GC.Collect();
				}
				return "";
			}
			catch (Exception e)
			{
				if(htStreams.Contains("_main_c1")) { ((IStream)htStreams["_main_c1"]).Close(); htStreams.Remove("_main_c1"); }
				if(htStreams.Contains("_main_c2")) { ((IStream)htStreams["_main_c2"]).Close(); htStreams.Remove("_main_c2"); }
				ShowError(e, "__main_decryptfile");
				return "";
			}
		}
		private string __main_cmdgamers_click()
		{
			
			try
			{
				__main_frmgamers.show();
				return "";
			}
			catch (Exception e)
			{
				ShowError(e, "__main_cmdgamers_click");
				return "";
			}
		}
		private string __main_cmdnext_click()
		{
			
			try
			{
				// The page moves forward only while it is below var__main_maxpages. At the last
				// page the click does nothing.
				if(((var__main_page == "") ? 0 : double.Parse(var__main_page, cul)) < ((var__main_maxpages == "") ? 0 : double.Parse(var__main_maxpages, cul)))
				{
					__main_setpage((((var__main_page == "") ? 0 : double.Parse(var__main_page, cul)) + 1).ToString(cul));
					__main_showgames();
				}
				return "";
			}
			catch (Exception e)
			{
				ShowError(e, "__main_cmdnext_click");
				return "";
			}
		}
		private string __main_mnuabout_click()
		{
			
			try
			{
				__main_frmhelp.show();
				return "";
			}
			catch (Exception e)
			{
				ShowError(e, "__main_mnuabout_click");
				return "";
			}
		}
		/// <summary>
		/// Shows the reputation stars image for a rep value. The image is cached as "rep" + value +
		/// ".gif" and downloaded on a miss.
		/// </summary>
		private string __main_setgamerrep(string var__main_rep)
		{
			
			try
			{
				// The picture is cleared first, so a failed download leaves it empty rather than
				// showing the previous gamer's stars.
				__main_picreputation.MyBitmap = this.Other.GetBitmapFromString("");
				if (((File.Exists(Path.Combine(b4pdir, b4pdir + "\\cache\\rep" + var__main_rep + ".gif"))).ToString(cul)).ToLower(cul) == "true")
				{
					__main_picreputation.MyBitmap = this.Other.GetBitmapFromString(b4pdir + "\\cache\\rep" + var__main_rep + ".gif");
				}
				else
				{
					__main_savepicfromweb("http://gamercard.xbox.com/xweb/lib/images/gc_repstars_external_" + var__main_rep + ".gif", "rep" + var__main_rep + ".gif");
					if (((File.Exists(Path.Combine(b4pdir, b4pdir + "\\cache\\rep" + var__main_rep + ".gif"))).ToString(cul)).ToLower(cul) == "true")
					{
						__main_picreputation.MyBitmap = this.Other.GetBitmapFromString(b4pdir + "\\cache\\rep" + var__main_rep + ".gif");
					}
				}
				return "";
			}
			catch (Exception e)
			{
				ShowError(e, "__main_setgamerrep");
				return "";
			}
		}
		/// <summary>
		/// Empty input is ignored, but the text box is cleared either way. A new entry becomes the
		/// selected item.
		/// </summary>
		private string __main_cmdgameradd_click()
		{
			
			try
			{
				if((__main_txtgameradd.Text) != "")
				{
					__main_listgamers.Items.Add(__main_txtgameradd.Text);
					__main_listgamers.SelectedIndex = __main_listgamers.Items.Count-1;
				}
				__main_txtgameradd.Text = "";
				return "";
			}
			catch (Exception e)
			{
				ShowError(e, "__main_cmdgameradd_click");
				return "";
			}
		}
		private string __main_cmdgamerright2_click()
		{
			
			try
			{
				__main_cmdgamerright_click();
				return "";
			}
			catch (Exception e)
			{
				ShowError(e, "__main_cmdgamerright2_click");
				return "";
			}
		}
		private string __main_cmdgamerleft_click()
		{
			
			try
			{
				// Moving left from index 0 wraps to the last gamer. For example, with totgamers
				// "3", index 0 becomes 2.
				if(((var__main_curgamer == "") ? 0 : double.Parse(var__main_curgamer, cul)) > 0)
				{
					var__main_curgamer = (((var__main_curgamer == "") ? 0 : double.Parse(var__main_curgamer, cul))-1).ToString(cul);
				}
				else
				{
					var__main_curgamer = (((var__main_totgamers == "") ? 0 : double.Parse(var__main_totgamers, cul))-1).ToString(cul);
				}
				var__main_gamertag = var__main_gamers[(int)((var__main_curgamer == "") ? 0 : double.Parse(var__main_curgamer, cul))] ?? "";
				// Both gamer labels get the tag before showgamer redraws the rest.
				__main_lblgamer.Text = var__main_gamertag;
				__main_lblgamer2.Text = var__main_gamertag;
				__main_showgamer();
				return "";
			}
			catch	(Exception e)
			{
				ShowError(e, "__main_cmdgamerleft_click");
				return "";
			}
		}
		/// <summary>
		/// Deletes a file under b4pdir, and ignores any failure. An exception sets
		/// err__main_deleteit to 1 and re-enters, and that call only clears the flag and returns ""
		/// without trying the delete again.
		/// </summary>
		private string __main_deleteit(string var__main_thefile)
		{
			int errorItem = 0;
			
			try
			{
				if (err__main_deleteit > 0 && err__main_deleteit == 1)
				{
					err__main_deleteit = 0;
				}
				else
				{
					errorItem = 1;
					File.Delete(Path.Combine(b4pdir, var__main_thefile));
				}
				return "";
			}
			catch (Exception e)
			{
				if(errorItem > 0)
				{
					lastError = e;
					err__main_deleteit = errorItem;
					localVars = new string[] {};
					return __main_deleteit(var__main_thefile);
				}
				ShowError(e, "__main_deleteit");
				return "";
			}
		}
		/// <summary>
		/// Swaps the selected list item with the one below it, then moves the selection down so it
		/// follows the moved item. Nothing happens when the last item is selected.
		/// </summary>
		private string __main_cmdgamerdown_click()
		{
			string swapItem = "";
			
			try
			{
				if(__main_listgamers.SelectedIndex < (__main_listgamers.Items.Count-1))
				{
					swapItem = (__main_listgamers.Items[__main_listgamers.SelectedIndex + 1]).ToString();
					// selectionEvent is turned off around each item assignment and back on
					// afterwards. Only the final SelectedIndex change runs with it on.
					__main_listgamers.selectionEvent = false;
					__main_listgamers.Items[__main_listgamers.SelectedIndex + 1] = ((__main_listgamers.Items[__main_listgamers.SelectedIndex])).ToString();
					__main_listgamers.selectionEvent = true;
					__main_listgamers.selectionEvent = false;
					__main_listgamers.Items[__main_listgamers.SelectedIndex] = swapItem;
					__main_listgamers.selectionEvent = true;
					__main_listgamers.SelectedIndex = __main_listgamers.SelectedIndex + 1;
				}
				return "";
			}
			catch (Exception e)
			{
				ShowError(e, "__main_cmdgamerdown_click");
				return "";
			}
		}
		/// <summary>
		/// Each tick moves the avatar 20 unscaled units: left when sliding out, right when sliding
		/// in. The timer stops and the token is set once the position passes below -99 or above -1.
		/// </summary>
		private string __main_timer1_tick()
		{
			string step = "";
			
			try
			{
				step = "-20";
				if(LCompareEqual(var__main_slidewhere, "in"))
				{
					step = "20";
				}
				__main_picavatar.Left = (int)(((__main_picavatar.Left/fixX)+((step == "") ? 0 : double.Parse(step, cul)))*fixX);
				// For example, starting at 0 with fixX 1, sliding out stops at -100 after five
				// ticks. Sliding in from -100 stops at 0 after five ticks.
				if((__main_picavatar.Left/fixX) < -99 || (__main_picavatar.Left/fixX) > -1)
				{
					__main_timer1.Enabled = false;
					var__main_token = "true";
				}
				return "";
			}
			catch	(Exception e)
			{
				ShowError(e, "__main_timer1_tick");
				return "";
			}
		}
		/// <summary>
		/// This is the same sizing rule as rearrangeform2, applied to desktop5.
		/// </summary>
		private string __main_rearrangeform5()
		{
			string height = "";
			
			try
			{
				if ((__main_hw.SIPEnabled.ToString(cul)).ToLower(cul) == "true")
				{
					height = (((Screen.PrimaryScreen.Bounds.Height-(52 * scaleY))/fixY) - __main_hw.SIPHeight).ToString(cul);
				}
				else
				{
					height = ((Screen.PrimaryScreen.Bounds.Height-(52 * scaleY))/fixY).ToString(cul);
				}
				__main_desktop5.Height = (int)(((height == "") ? 0 : double.Parse(height, cul)) * fixY);
				__main_desktop5.Width = (int)((Screen.PrimaryScreen.Bounds.Width/fixX) * fixX);
				return "";
			}
			catch	(Exception e)
			{
				ShowError(e, "__main_rearrangeform5");
				return "";
			}
		}
		/// <summary>
		/// Downloads url into the cache folder under name, or under a name derived from url when
		/// name is empty. Errors are not shown: any exception after errorItem is set records the
		/// error and calls this method again, and that second call sees err__main_savepicfromweb ==
		/// 1, clears it, closes and deletes a partly written cache file, closes the response and
		/// returns. Callers must therefore check whether the cache file exists afterwards.
		/// </summary>
		private string __main_savepicfromweb(string var__main_url, string var__main_name)
		{
			string bytesRead = "";
			int errorItem = 0;
			
			try
			{
				// Only a re-entry after a failure gets here. bytesRead is restored from localVars,
				// which the catch block filled.
				if (err__main_savepicfromweb > 0)
				{
					bytesRead = localVars[0];
					if(err__main_savepicfromweb == 1)
					{
						err__main_savepicfromweb = 0;
						// A failure after the cache file was opened leaves it open and partial.
						if(htStreams.Contains("_main_c1"))
						{
							((IStream)htStreams["_main_c1"]).Close();
							htStreams.Remove("_main_c1");
							// The partial file is deleted so a later File.Exists check does not
							// load a truncated image.
							File.Delete(Path.Combine(b4pdir, b4pdir + "\\cache\\" + var__main_name));
						}
						__main_response.Close();
						return "";
					}
				}

				// From here on, any exception takes the silent re-entry path in the catch block
				// instead of ShowError.
				errorItem = 1;
				if(LCompareEqual(var__main_name, ""))
				{
					var__main_name = __main_getfilename(var__main_url);
				}
				if(htControls["__main_response"] != null)
				{
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_response"]);
				}
				__main_response = new HTTP.WebResponse();
				htControls["__main_response"] = __main_response;
				CEnhancedObject.htShemotAzamim[__main_response] = "__main_response";
				if(htControls["__main_request"] != null)
				{
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_request"]);
				}
				__main_request = new HTTP.WebRequest(var__main_url);
				htControls["__main_request"] = __main_request;
				CEnhancedObject.htShemotAzamim[__main_request] = "__main_request";
				// The reader wraps the response stream, and the writer wraps a new cache file
				// under "_main_c1".
				__main_response.Value = __main_request.GetResponse();
				if(htControls["__main_reader"] != null)
				{
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_reader"]);
				}
				__main_reader = new BinaryFile.BinaryFile(__main_response.GetStream(), true);
				htControls["__main_reader"] = __main_reader;
				CEnhancedObject.htShemotAzamim[__main_reader] = "__main_reader";
				if ((File.Exists(Path.Combine(b4pdir, b4pdir + "\\cache\\" + var__main_name))).ToString(cul).ToLower(cul) == "true")
				{
					File.Delete(Path.Combine(b4pdir, b4pdir + "\\cache\\" + var__main_name));
				}
				htStreams.Add("_main_c1", new CStreamRandom(Path.Combine(b4pdir, b4pdir + "\\cache\\" + var__main_name), FileMode.OpenOrCreate, FileAccess.ReadWrite));
				if(htControls["__main_writer"] != null)
				{
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_writer"]);
				}
				__main_writer = new BinaryFile.BinaryFile(htStreams["_main_c1"] as Stream, false);
				htControls["__main_writer"] = __main_writer;
				CEnhancedObject.htShemotAzamim[__main_writer] = "__main_writer";
				var__main_buffer = new Byte[4096];
				// The body is copied in 4096-byte blocks until ReadBytes returns 0. Each write
				// uses only the count actually read.
				bytesRead = (__main_reader.ReadBytes(var__main_buffer, 4096)).ToString(cul);
				while(((bytesRead == "") ? 0 : double.Parse(bytesRead, cul)) > 0)
				{
					__main_writer.WriteBytes(var__main_buffer, 0, (int)((bytesRead == "") ? 0 : double.Parse(bytesRead, cul)));
					bytesRead = (__main_reader.ReadBytes(var__main_buffer, 4096)).ToString(cul);
				}
				// The cache file is closed before returning so callers can open it as a bitmap
				// right away.
				if(htStreams.Contains("_main_c1"))
				{
					((IStream)htStreams["_main_c1"]).Close();
					htStreams.Remove("_main_c1");
					GC.Collect();
				}
				__main_response.Close();
				return "";
			}
			catch (Exception e)
			{
				if(errorItem > 0)
				{
					lastError = e;
					err__main_savepicfromweb = errorItem;
					localVars = new string[] {bytesRead};
					return __main_savepicfromweb(var__main_url, var__main_name);
				}
				ShowError(e, "__main_savepicfromweb");
				return "";
			}
		}
		/// <summary>
		/// This is the same sizing rule as rearrangeform2, applied to desktop4.
		/// </summary>
		private string __main_rearrangeform4()
		{
			string height = "";
			
			try
			{
				if ((__main_hw.SIPEnabled.ToString(cul)).ToLower(cul) == "true")
				{
					height = (((Screen.PrimaryScreen.Bounds.Height-(52 * scaleY))/fixY) - __main_hw.SIPHeight).ToString(cul);
				}
				else
				{
					height = ((Screen.PrimaryScreen.Bounds.Height-(52 * scaleY))/fixY).ToString(cul);
				}
				__main_desktop4.Height = (int)(((height == "") ? 0 : double.Parse(height, cul)) * fixY);
				__main_desktop4.Width = (int)((Screen.PrimaryScreen.Bounds.Width/fixX) * fixX);
				return "";
			}
			catch	(Exception e)
			{
				ShowError(e, "__main_rearrangeform4");
				return "";
			}
		}
		/// <summary>
		/// This menu entry and the settings button share showsettings, so the cache size label is
		/// refreshed either way.
		/// </summary>
		private string __main_mnusettings2_click()
		{
			
			try
			{
				__main_showsettings();
				return "";
			}
			catch (Exception e)
			{
				ShowError(e, "__main_mnusettings2_click");
				return "";
			}
		}
    }
}
