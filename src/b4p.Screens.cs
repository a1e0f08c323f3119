/*
 * Event handlers and helpers for the main screens, which manage a saved list of gamer tags and
 * show one gamer's profile and a five-row page of games. The gamer list goes from gamers.txt into
 * the gamers array through loadgamers and back to the file when the gamers form closes. Pictures
 * come from a local cache folder, and a file is downloaded into it only when it is missing. In
 * showgames, a timer hides and then reveals the game rows one at a time while a DoEvents loop
 * waits for it. Every method returns an empty string and passes any exception, with its own name,
 * to ShowError.
 */
namespace Telnorel
{
    public partial class b4p
    {
        /// <summary>
        /// Sizes the main desktop panel to the screen minus a 52-unit band scaled by scaleY, and
        /// also minus the SIP height when the soft input panel is on. For example, with a screen
        /// height of 320, scaleY and fixY of 1 and an 80-high SIP: 320 - 52 = 268, and 268 - 80 =
        /// 188. The SIP height is subtracted after dividing by fixY, so it is treated as an
        /// unscaled value before the result is multiplied back by fixY.
        /// </summary>
        private string __main_rearrangeform()
        {
            string returnValue = "";
            string height = "";
            try
            {
                // SIPEnabled is compared as lower-case text, so this works whatever casing its
                // string form has.
                if (__main_hw.SIPEnabled.ToString(cul).ToLower(cul) == "true")
                    height = ((((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - 52d * scaleY) / fixY) - __main_hw.SIPHeight).ToString(cul));
                else
                    height = (((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - 52d * scaleY) / fixY).ToString(cul));
                __main_desktop.Height = (int)((height == "" ? 0d : double.Parse(height, cul)) * fixY);
                __main_desktop.Width = (int)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / fixX * fixX);
                returnValue = "";
            }
            catch (System.Exception __localErrorObject)
            {
                ShowError(__localErrorObject, "__main_rearrangeform");
                returnValue = "";
            }
            return returnValue;
        }
        /// <summary>
        /// Moves the selected gamer up one place by swapping it with the entry above, then moves
        /// the selection along with it. For example, with index 3 selected, items 2 and 3 trade
        /// places and index 2 becomes selected. An index of 0, or -1 for no selection, fails the
        /// test and changes nothing.
        /// </summary>
        private string __main_cmdgamerup_click()
        {
            string linea = "";
            try
            {
                if (__main_listgamers.SelectedIndex > 0d)
                {
                    linea = __main_listgamers.Items[(int)(__main_listgamers.SelectedIndex - 1d)].ToString();
                    // selectionEvent is cleared before each item write and set again after it, so
                    // each of the two writes is wrapped separately.
                    __main_listgamers.selectionEvent = false;
                    __main_listgamers.Items[(int)(__main_listgamers.SelectedIndex - 1d)] = __main_listgamers.Items[__main_listgamers.SelectedIndex].ToString();
                    __main_listgamers.selectionEvent = true;
                    __main_listgamers.selectionEvent = false;
                    __main_listgamers.Items[__main_listgamers.SelectedIndex] = linea;
                    __main_listgamers.selectionEvent = true;
                    __main_listgamers.SelectedIndex = (int)(__main_listgamers.SelectedIndex - 1d);
                }
                return "";
            }
            catch (System.Exception __localErrorObject)
            {
                ShowError(__localErrorObject, "__main_cmdgamerup_click");
                return "";
            }
        }
        /// <summary>
        /// Re-lays out the third desktop whenever its container is resized.
        /// </summary>
        private string __main_flb3_resize()
        {
            try
            {
                __main_rearrangeform3();
                return "";
            }
            catch (System.Exception __localErrorObject)
            {
                ShowError(__localErrorObject, "__main_flb3_resize");
                return "";
            }
        }
        /// <summary>
        /// Steps back one page of games and redraws it. The page is stored as a string, and an
        /// empty page counts as 0, so a page of "1" or "" stays where it is and "3" becomes "2".
        /// </summary>
        private string __main_cmdprev_click()
        {
            string returnValue;
            try
            {
                if ((var__main_page == "" ? 0d : double.Parse(var__main_page, cul)) > 1d)
                {
                    __main_setpage(((var__main_page == "" ? 0d : double.Parse(var__main_page, cul)) - 1d).ToString(cul));
                    __main_showgames();
                }
                returnValue = "";
            }
            catch (System.Exception __localErrorObject)
            {
                ShowError(__localErrorObject, "__main_cmdprev_click");
                returnValue = "";
            }
            return returnValue;
        }
        /// <summary>
        /// Shows the current gamer's tile picture from the cache folder, downloading it from the
        /// given URL first if the cached file is missing. The file name is the lower-cased gamertag
        /// plus "_tile.png".
        /// </summary>
        private string __main_setgamertile(string var__main_url)
        {
            string returnValue;
            try
            {
                // Clears the picture first, so that if no file exists even after the download, an
                // earlier gamer's tile is not left on screen.
                __main_pictile.MyBitmap = Other.GetBitmapFromString("");
                if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, b4pdir + "\\cache\\" + var__main_gamertag.ToLower(cul) + "_tile.png")).ToString(cul).ToLower(cul) == "true")
                    __main_pictile.MyBitmap = Other.GetBitmapFromString((b4pdir + "\\cache\\" + var__main_gamertag.ToLower(cul) + "_tile.png"));
                else
                {
                    __main_savepicfromweb(var__main_url, (var__main_gamertag.ToLower(cul) + "_tile.png"));
                    // Existence is checked again after the download, because savepicfromweb may
                    // not have produced the file.
                    if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, b4pdir + "\\cache\\" + var__main_gamertag.ToLower(cul) + "_tile.png")).ToString(cul).ToLower(cul) == "true")
                        __main_pictile.MyBitmap = Other.GetBitmapFromString((b4pdir + "\\cache\\" + var__main_gamertag.ToLower(cul) + "_tile.png"));
                }
                returnValue = "";
            }
            catch (System.Exception __localErrorObject)
            {
                ShowError(__localErrorObject, "__main_setgamertile");
                returnValue = "";
            }
            return returnValue;
        }
        /// <summary>
        /// Opens the games view at its first page.
        /// </summary>
        private string __main_cmdgames_click()
        {
            try
            {
                __main_setpage("1");
                __main_showgames();
                return "";
            }
            catch (System.Exception __localErrorObject)
            {
                ShowError(__localErrorObject, "__main_cmdgames_click");
                return "";
            }
        }
        /// <summary>
        /// Runs on each timer tick and handles one game row per tick, numbered 1 to 5 through
        /// gshnum. When gsh is "h" the row's five controls are hidden. When gsh is "s" the row is
        /// shown only if its entry in liveinfogames, at index (page - 1) * 5 + row, is not empty;
        /// for example, page 2, row 3 reads index 8.
        /// </summary>
        private string __main_timer2_tick()
        {
            string returnValue;
            try
            {
                // gshnum is kept as text, so it is parsed, increased by one and turned back into a
                // string on every tick; showgames resets it to "0" before each pass.
                var__main_gshnum = ((var__main_gshnum == "" ? 0d : double.Parse(var__main_gshnum, cul)) + 1d).ToString(cul);
                if (LCompareEqual(var__main_gsh, ("h")))
                {
                    ((System.Windows.Forms.Control)htControls["_" + Telnorel.Other.FixRuntimeControlName(("gName" + var__main_gshnum), ("main")).ToLower(cul)]).Visible = false;
                    ((System.Windows.Forms.Control)htControls["_" + Telnorel.Other.FixRuntimeControlName(("gLast" + var__main_gshnum), ("main")).ToLower(cul)]).Visible = false;
                    ((System.Windows.Forms.Control)htControls["_" + Telnorel.Other.FixRuntimeControlName(("gPercBack" + var__main_gshnum), ("main")).ToLower(cul)]).Visible = false;
                    ((System.Windows.Forms.Control)htControls["_" + Telnorel.Other.FixRuntimeControlName(("gPercFore" + var__main_gshnum), ("main")).ToLower(cul)]).Visible = false;
                    ((System.Windows.Forms.Control)htControls["_" + Telnorel.Other.FixRuntimeControlName(("gPic" + var__main_gshnum), ("main")).ToLower(cul)]).Visible = false;
                }
                // A row whose game entry is empty stays hidden, as setgameinfo left it.
                if (LCompareEqual(var__main_gsh, ("s")) && !string.IsNullOrEmpty(var__main_liveinfogames[(int)(((var__main_page == "" ? 0d : double.Parse(var__main_page, cul)) - 1d) * 5d + double.Parse(var__main_gshnum, cul))]))
                {
                    ((System.Windows.Forms.Control)htControls["_" + Telnorel.Other.FixRuntimeControlName(("gName" + var__main_gshnum), ("main")).ToLower(cul)]).Visible = true;
                    ((System.Windows.Forms.Control)htControls["_" + Telnorel.Other.FixRuntimeControlName(("gLast" + var__main_gshnum), ("main")).ToLower(cul)]).Visible = true;
                    ((System.Windows.Forms.Control)htControls["_" + Telnorel.Other.FixRuntimeControlName(("gPercBack" + var__main_gshnum), ("main")).ToLower(cul)]).Visible = true;
                    ((System.Windows.Forms.Control)htControls["_" + Telnorel.Other.FixRuntimeControlName(("gPercFore" + var__main_gshnum), ("main")).ToLower(cul)]).Visible = true;
                    ((System.Windows.Forms.Control)htControls["_" + Telnorel.Other.FixRuntimeControlName(("gPic" + var__main_gshnum), ("main")).ToLower(cul)]).Visible = true;
                }
                // After the fifth row the timer stops and token becomes "true", which ends the
                // DoEvents wait loop in showgames.
                if (LCompareEqual(var__main_gshnum, ("5")))
                {
                    __main_timer2.Enabled = false;
                    var__main_token = "true";
                }
                returnValue = "";
            }
            catch (System.Exception __localErrorObject)
            {
                ShowError(__localErrorObject, "__main_timer2_tick");
                returnValue = "";
            }
            return returnValue;
        }
        /// <summary>
        /// Re-lays out the fourth desktop whenever its container is resized.
        /// </summary>
        private string __main_flb4_resize()
        {
            try
            {
                __main_rearrangeform4();
                return "";
            }
            catch (System.Exception __localErrorObject)
            {
                ShowError(__localErrorObject, "__main_flb4_resize");
                return "";
            }
        }
        /// <summary>
        /// Saves the gamers list box to gamers.txt as ASCII, one line per entry in list order, and
        /// then reloads the gamer list from that file. If the reload finds no gamers, the main form
        /// closes, or the program ends when there is no main form; otherwise the current gamer is
        /// shown.
        /// </summary>
        private string __main_frmgamers_close()
        {
            string linea = "";
            string returnValue;
            try
            {
                htStreams.Add(("_main_c1"), new CStreamWriter(System.IO.Path.Combine(b4pdir, b4pdir + ("\\gamers.txt")), false, System.Text.Encoding.ASCII));
                linea = ("0");
                double last = (__main_listgamers.Items.Count - 1d);
                // The loop index is held both as the double n and as its string copy linea; the
                // item read on each pass comes from linea, which is updated from n at the end of
                // the pass.
                double n = double.Parse(linea, cul);
                while (n <= last)
                {
                    ((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine((__main_listgamers.Items[(int)(linea == "" ? 0d : double.Parse(linea, cul))].ToString()));
                    n = n + 1d;
                    linea = (n).ToString(cul);
                }
                // The writer is closed and its key removed before loadgamers runs, since
                // loadgamers opens its own reader under the same "_main_c1" key.
                if (htStreams.Contains("_main_c1")) { (((IStream)htStreams["_main_c1"])).Close(); htStreams.Remove(("_main_c1")); System.GC.Collect(); }
                __main_loadgamers();
                if (LCompareEqual(var__main_totgamers, ("0")))
                {
                    if (mainForm != null) mainForm.Close(); else CloseProgram();
                    returnValue = "";
                }
                else
                {
                    __main_showgamer();
                    returnValue = "";
                }
            }
            catch (System.Exception __localErrorObject)
            {
                ShowError(__localErrorObject, "__main_frmgamers_close");
                returnValue = "";
            }
            return returnValue;
        }
        /// <summary>
        /// Shows the current gamer's gamercard image, the same way setgamertile shows the tile: it
        /// uses the cached "&lt;gamertag&gt;_gc.png" file if present, downloads it otherwise and
        /// checks again. Spaces in the gamertag become %20 in the download URL, while the cache
        /// name keeps the lower-cased tag as it is.
        /// </summary>
        private string __main_setgamergamercard()
        {
            string returnValue;
            try
            {
                __main_picgamercard.MyBitmap = Other.GetBitmapFromString("");
                if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, b4pdir + ("\\cache\\" + var__main_gamertag.ToLower(cul) + ("_gc.png")))).ToString(cul).ToLower(cul) == "true")
                    __main_picgamercard.MyBitmap = Other.GetBitmapFromString((b4pdir + ("\\cache\\" + var__main_gamertag.ToLower(cul) + ("_gc.png"))));
                else
                {
                    __main_savepicfromweb(("http://gamercard.zaamit.com/classic/" + var__main_gamertag.Replace(" ", "%20") + ".jpg"), (var__main_gamertag.ToLower(cul) + ("_gc.png")));
                    if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, b4pdir + ("\\cache\\" + var__main_gamertag.ToLower(cul) + ("_gc.png")))).ToString(cul).ToLower(cul) == "true")
                        __main_picgamercard.MyBitmap = Other.GetBitmapFromString((b4pdir + ("\\cache\\" + var__main_gamertag.ToLower(cul) + ("_gc.png"))));
                }
                returnValue = "";
            }
            catch (System.Exception __localErrorObject)
            {
                ShowError(__localErrorObject, "__main_setgamergamercard");
                returnValue = "";
            }
            return returnValue;
        }
        /// <summary>
        /// Menu entry that runs updateall.
        /// </summary>
        private string __main_mnuupdateall2_click()
        {
            try
            {
                __main_updateall();
                return "";
            }
            catch (System.Exception __localErrorObject)
            {
                ShowError(__localErrorObject, "__main_mnuupdateall2_click");
                return "";
            }
        }
        /// <summary>
        /// Turns a timestamp string laid out as YYYY-MM-DD, a separator and hh:mm into the weekday
        /// name, the date in dateFormat and the hh:mm time. Characters 0-3 are taken as the year,
        /// 5-6 as the month, 8-9 as the day and 11-15 as the time. An empty string gives "Never.".
        /// </summary>
        private string __main_formattadataora(string var__main_ladata)
        {
            string mese = "";
            string giorno = "";
            string anno = "";
            string xdata = "";
            string returnValue;
            try
            {
                if ((var__main_ladata.Length).ToString(cul) == ("0"))
                    returnValue = ("Never.");
                else
                {
                    giorno = Other.SubString(var__main_ladata, 8, 2);
                    mese = Other.SubString(var__main_ladata, 5, 2);
                    anno = Other.SubString(var__main_ladata, 0, 4);
                    // The month/day/year text is parsed with dateFormat. The result's string form
                    // is read back as a tick count in the next line, so DateTimeParse is expected
                    // to return ticks.
                    xdata = (Other.DateTimeParse((mese + ("/" + giorno + ("/" + anno))), dateFormat)).ToString(cul);
                    returnValue = (new System.DateTime((long)(xdata == "" ? 0d : double.Parse(xdata, cul))).DayOfWeek.ToString() + (" " + (new System.DateTime((long)(xdata == "" ? 0d : double.Parse(xdata, cul)))).ToString(dateFormat, cul) + (" " + Other.SubString(var__main_ladata, 11, 5))));
                }
            }
            catch (System.Exception __localErrorObject)
            {
                ShowError(__localErrorObject, "__main_formattadataora");
                returnValue = "";
            }
            return returnValue;
        }
        /// <summary>
        /// Encrypts the source file into the target file in blocks of up to 32768 bytes, using
        /// passphrase. Each block is written as an Int32 length followed by that many encrypted
        /// bytes, so a reader can split the blocks apart again. For example, a 40000-byte file
        /// gives a 32768-byte read, then a 7232-byte read, then 0, which ends the loop with two
        /// records written.
        /// </summary>
        private string __main_encryptfile(string var__main_source, string var__main_target)
        {
            string chunk = "";
            string returnValue;
            try
            {
                var__main_data = new byte[32768];
                htStreams.Add(("_main_c1"), new CStreamRandom(System.IO.Path.Combine(b4pdir, var__main_source), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite));
                // Any earlier reader object is taken out of the htShemotAzamim name table before
                // it is replaced, and the new one is registered under the same name.
                if (htControls["__main_reader"] != null) CEnhancedObject.htShemotAzamim.Remove(htControls["__main_reader"]);
                __main_reader = new BinaryFile.BinaryFile((System.IO.Stream)htStreams["_main_c1"], false);
                htControls["__main_reader"] = __main_reader;
                CEnhancedObject.htShemotAzamim[__main_reader] = ("__main_reader");
                // The target is deleted first because FileMode.OpenOrCreate keeps an existing
                // file's contents, so a shorter output would leave old bytes at the end.
                if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, var__main_target)).ToString(cul).ToLower(cul) == "true") System.IO.File.Delete(System.IO.Path.Combine(b4pdir, var__main_target));
                htStreams.Add(("_main_c2"), new CStreamRandom(System.IO.Path.Combine(b4pdir, var__main_target), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite));
                if (htControls["__main_writer"] != null) CEnhancedObject.htShemotAzamim.Remove(htControls["__main_writer"]);
                __main_writer = new BinaryFile.BinaryFile((System.IO.Stream)htStreams["_main_c2"], false);
                htControls["__main_writer"] = __main_writer;
                CEnhancedObject.htShemotAzamim[__main_writer] = ("__main_writer");
                chunk = __main_reader.ReadBytes(var__main_data, 32768).ToString(cul);
                while ((chunk == "" ? 0d : double.Parse(chunk, cul)) > 0d)
                {
                    // A full read encrypts the shared buffer directly. A shorter final read is
                    // copied into an array of exactly that length, so the bytes left over in the
                    // buffer from the previous block are not encrypted.
                    if (LCompareEqual(chunk, ("32768")))
                    {
                        var__main_secret = (__main_crypto.Encrypt(var__main_passphrase, var__main_data));
                    }
                    else
                    {
                        var__main_temp = new byte[(int)(chunk == "" ? 0d : double.Parse(chunk, cul))];
                        System.Array.Copy(var__main_data, 0, var__main_temp, 0, (int)(chunk == "" ? 0d : double.Parse(chunk, cul)));
                        var__main_secret = (__main_crypto.Encrypt(var__main_passphrase, var__main_temp));
                    }
                    __main_writer.WriteInt32(var__main_secret.GetLength(0));
                    __main_writer.WriteBytes(var__main_secret);
                    chunk = __main_reader.ReadBytes(var__main_data, 32768).ToString(cul);
                }
                if (htStreams.Contains("_main_c1")) { (((IStream)htStreams["_main_c1"])).Close(); htStreams.Remove(("_main_c1")); System.GC.Collect(); }
                if (htStreams.Contains("_main_c2")) { (((IStream)htStreams["_main_c2"])).Close(); htStreams.Remove(("_main_c2")); System.GC.Collect(); }
                returnValue = "";
            }
            catch (System.Exception __localErrorObject)
            {
                // Both streams are closed and their keys removed on failure too, so later calls
                // that add "_main_c1" or "_main_c2" start without them.
                if (htStreams.Contains("_main_c1")) { (((IStream)htStreams["_main_c1"])).Close(); htStreams.Remove(("_main_c1")); }
                if (htStreams.Contains("_main_c2")) { (((IStream)htStreams["_main_c2"])).Close(); htStreams.Remove(("_main_c2")); }
                ShowError(__localErrorObject, "__main_encryptfile");
                returnValue = "";
            }
            return returnValue;
        }
        /// <summary>
        /// Menu entry that does the same as the previous-page button.
        /// </summary>
        private string __main_mnuprev_click()
        {
            try
            {
                __main_cmdprev_click();
                return "";
            }
            catch (System.Exception __localErrorObject)
            {
                ShowError(__localErrorObject, "__main_mnuprev_click");
                return "";
            }
        }
        /// <summary>
        /// Fills the gamers array from gamers.txt, one line per slot starting at index 0, and sets
        /// totgamers to the number of lines read, kept as a string. The first entry becomes the
        /// current gamertag, with curgamer "0". With no file, totgamers stays "0".
        /// </summary>
        private string __main_loadgamers()
        {
            string linea = "";
            string Riga = null;
            string Riga2 = null;
            string returnValue;
            try
            {
                // Earlier entries are blanked from index 1 up to the array's end before the file
                // is read.
                linea = ("1");
                double last = (var__main_gamers.GetLength(0) - 1d);
                double n = double.Parse(linea, cul);
                while (n <= last)
                {
                    var__main_gamers[(int)(linea == "" ? 0d : double.Parse(linea, cul))] = "";
                    n = n + 1d;
                    linea = (n).ToString(cul);
                }
                var__main_totgamers = ("0");
                if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, ("gamers.txt"))).ToString(cul).ToLower(cul) == "true")
                {
                    htStreams.Add(("_main_c1"), new CStreamReader(System.IO.Path.Combine(b4pdir, ("gamers.txt")), System.Text.Encoding.ASCII));
                    Riga = ((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine();
                    // A null ReadLine, meaning the end of the file, is turned into the "@eof@"
                    // marker that ends the loop.
                    Riga2 = Riga == null ? "@eof@" : Riga;
                    linea = ("0");
                    while (! LCompareEqual(Riga2, ("@eof@")))
                    {
                        var__main_gamers[(int)(linea == "" ? 0d : double.Parse(linea, cul))] = Riga2;
                        Riga = ((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine();
                        Riga2 = Riga == null ? "@eof@" : Riga;
                        linea = (((linea == "" ? 0d : double.Parse(linea, cul)) + 1d)).ToString(cul);
                    }
                    var__main_totgamers = linea;
                    if (htStreams.Contains("_main_c1")) { (((IStream)htStreams["_main_c1"])).Close(); htStreams.Remove(("_main_c1")); System.GC.Collect(); }
                }
                Riga = var__main_gamers[0];

                if (!LCompareEqual(Riga == null ? "" : Riga, ""))
                {
                    var__main_gamertag = (Riga == null ? "" : Riga);
                    var__main_curgamer = "0";
                }
                // The four gamer navigation buttons are disabled only when there is exactly one
                // gamer; any other count, including "0", enables them.
                if (LCompareEqual(var__main_totgamers, ("1")))
                {
                    __main_cmdgamerleft.Enabled = false;
                    __main_cmdgamerleft2.Enabled = false;
                    __main_cmdgamerright.Enabled = false;
                    __main_cmdgamerright2.Enabled = false;
                }
                else
                {
                    __main_cmdgamerleft.Enabled = true;
                    __main_cmdgamerleft2.Enabled = true;
                    __main_cmdgamerright.Enabled = true;
                    __main_cmdgamerright2.Enabled = true;
                }
                returnValue = "";
            }
            catch (System.Exception __localErrorObject)
            {
                ShowError(__localErrorObject, "__main_loadgamers");
                returnValue = "";
            }
            return returnValue;
        }
        /// <summary>
        /// Shows the current gamer's avatar, gamercard, name, last-update time and status, then
        /// brings up the main form. The name label falls back to the gamertag when liveinfogamer[0]
        /// is empty. With no gamertag, only the forms are shown, and the gamers form opens as well
        /// when totgamers is "0".
        /// </summary>
        private string __main_showgamer()
        {
            try
            {
                if (! LCompareEqual(var__main_gamertag, ""))
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    __main_setgameravatar();
                    __main_setgamergamercard();
                    // loadgamer must run before the labels are set, because the labels read their
                    // text from liveinfogamer, which it fills.
                    __main_loadgamer();
                    __main_lblgamer2.Text = (var__main_liveinfogamer[0] == null ? "" : var__main_liveinfogamer[0]);
                    if (__main_lblgamer2.Text == "")
                        __main_lblgamer2.Text = var__main_gamertag;
                    __main_lbllastupdated.Text = "Updated: " + __main_formattadataora((var__main_liveinfogamer[5] == null ? "" : var__main_liveinfogamer[5]));
                    __main_lblstatus.Text = (var__main_liveinfogamer[6] == null ? "" : var__main_liveinfogamer[6]);
                    __main_lblstatus.Visible = true;
                    // The status line stays visible only when the last update is at most 14
                    // minutes old, as counted by minsupdated.
                    if (double.Parse(__main_minsupdated(var__main_liveinfogamer[5] == null ? "" : var__main_liveinfogamer[5]), cul) > 14d)
                        __main_lblstatus.Visible = false;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
                __main_frmmain.show();
                if (LCompareEqual(var__main_totgamers, ("0"))) __main_frmgamers.show();
                return "";
            }
            catch (System.Exception __localErrorObject)
            {
                ShowError(__localErrorObject, "__main_showgamer");
                return "";
            }
        }
        /// <summary>
        /// Second left-arrow control, which does the same as the first.
        /// </summary>
        private string __main_cmdgamerleft2_click()
        {
            try
            {
                __main_cmdgamerleft_click();
                return "";
            }
            catch (System.Exception __localErrorObject)
            {
                ShowError(__localErrorObject, "__main_cmdgamerleft2_click");
                return "";
            }
        }
        /// <summary>
        /// Re-lays out the second desktop whenever its container is resized.
        /// </summary>
        private string __main_flb2_resize()
        {
            try
            {
                __main_rearrangeform2();
                return "";
            }
            catch (System.Exception __localErrorObject)
            {
                ShowError(__localErrorObject, "__main_flb2_resize");
                return "";
            }
        }
        /// <summary>
        /// Returns the text after the last "/" in the URL by repeatedly cutting the string just
        /// past its first slash. For example, "a/b/c.png" becomes "b/c.png" and then "c.png", which
        /// has no slash, so "c.png" is returned. A string without any slash comes back unchanged.
        /// </summary>
        private string __main_getfilename(string var__main_url)
        {
            string cch = "";
            string returnValue;
            try
            {
                cch = (var__main_url.IndexOf(("/"), 0)).ToString(cul);
                while ((cch == "" ? 0d : double.Parse(cch, cul)) > -1d)
                {
                    cch = ((cch == "" ? 0d : double.Parse(cch, cul)) + 1d).ToString(cul);
                    var__main_url = Other.SubString(var__main_url, (int)(cch == "" ? 0d : double.Parse(cch, cul)), (int)(var__main_url.Length - (cch == "" ? 0d : double.Parse(cch, cul))));
                    cch = (var__main_url.IndexOf(("/"), 0)).ToString(cul);
                }
                returnValue = var__main_url;
            }
            catch (System.Exception __localErrorObject)
            {
                ShowError(__localErrorObject, "__main_getfilename");
                returnValue = "";
            }
            return returnValue;
        }
        /// <summary>
        /// Removes the selected entry from the gamers list box, with selectionEvent cleared while
        /// it does so. The file is not written here; that happens when the gamers form closes.
        /// </summary>
        private string __main_cmdgamerdelete_click()
        {
            try
            {
                __main_listgamers.selectionEvent = false;
                __main_listgamers.Items.Remove(__main_listgamers.Items[__main_listgamers.SelectedIndex].ToString());
                __main_listgamers.selectionEvent = true;
                return "";
            }
            catch (System.Exception __localErrorObject)
            {
                ShowError(__localErrorObject, "__main_cmdgamerdelete_click");
                return "";
            }
        }
        /// <summary>
        /// Loads the current gamer's data and shows a page of up to five games. When numgames is
        /// "0" there is nothing to show, so the user is asked whether to update now, and Yes calls
        /// updategamer with "false".
        /// </summary>
        private string __main_showgames()
        {
            string row = "";
            string result = "";
            string returnValue;
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                __main_loadgamer();
                if (LCompareEqual(var__main_numgames, ("0")))
                {
                    result = ((int)System.Windows.Forms.MessageBox.Show("Oops, no data found for " + var__main_gamertag + ". Update now?", "WM Live", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1)).ToString(cul);
                    if (LCompareEqual(result, ((int)System.Windows.Forms.DialogResult.Yes).ToString(cul)))
                        __main_updategamer("false");
                }
                else
                {
                    __main_lblgamer.Text = (var__main_liveinfogamer[0] == null ? "" : var__main_liveinfogamer[0]);
                    // Group separators and no decimals, for example 12345 as "12,345".
                    __main_lblscore.Text = "Score: " + (var__main_liveinfogamer[3] == null ? 0d : double.Parse(var__main_liveinfogamer[3] == "" ? "0" : var__main_liveinfogamer[3], cul)).ToString("n0", cul);
                    // liveinfogamer holds the gamer's fields by position: 0 name, 1 tile URL, 2
                    // rep, 3 score and 4 zone.
                    __main_lblzone.Text = "Zone:  " + (var__main_liveinfogamer[4] == null ? "" : var__main_liveinfogamer[4]);
                    __main_setgamertile((var__main_liveinfogamer[1] == null ? "" : var__main_liveinfogamer[1]));
                    __main_setgamerrep((var__main_liveinfogamer[2] == null ? "" : var__main_liveinfogamer[2]));

                    // First pass: timer2 hides rows 1 to 5 one per tick, while this loop pumps
                    // window messages until the timer sets token to "true".
                    var__main_gsh = ("h");
                    var__main_gshnum = ("0");
                    var__main_token = ("false");
                    __main_timer2.Enabled = true;
                    while (LCompareEqual(var__main_token, ("false")))
                        System.Windows.Forms.Application.DoEvents();

                    // Fills the five rows while they are hidden.
                    row = ("1");
                    double last = 5d;
                    double n = double.Parse(row, cul);
                    while (n <= last)
                    {
                        __main_setgameinfo(row);
                        n = n + 1d;
                        row = (n).ToString(cul);
                    }

                    // Second pass with gsh set to "s", which reveals the filled rows one at a
                    // time; rows whose game entry is empty stay hidden.
                    var__main_gsh = ("s");
                    var__main_gshnum = ("0");
                    var__main_token = ("false");
                    __main_timer2.Enabled = true;
                    while (LCompareEqual(var__main_token, ("false")))
                        System.Windows.Forms.Application.DoEvents();
                    __main_frmgames.show();
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                returnValue = "";
            }
            catch (System.Exception __localErrorObject)
            {
                ShowError(__localErrorObject, "__main_showgames");
                returnValue = "";
            }
            return returnValue;
        }
        /// <summary>
        /// Menu entry that does the same as the gamers button.
        /// </summary>
        private string __main_mnugamers_click()
        {
            try
            {
                __main_cmdgamers_click();
                return "";
            }
            catch (System.Exception __localErrorObject)
            {
                ShowError(__localErrorObject, "__main_mnugamers_click");
                return "";
            }
        }
        /// <summary>
        /// Same layout rule as rearrangeform, applied to the third desktop.
        /// </summary>
        private string __main_rearrangeform3()
        {
            string returnValue = "";
            string height = "";
            try
            {
                if (__main_hw.SIPEnabled.ToString(cul).ToLower(cul) == "true")
                    height = ((((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - 52d * scaleY) / fixY) - __main_hw.SIPHeight).ToString(cul));
                else
                    height = (((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - 52d * scaleY) / fixY).ToString(cul));
                __main_desktop3.Height = (int)((height == "" ? 0d : double.Parse(height, cul)) * fixY);
                __main_desktop3.Width = (int)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / fixX * fixX);
                returnValue = "";
            }
            catch (System.Exception __localErrorObject)
            {
                ShowError(__localErrorObject, "__main_rearrangeform3");
                returnValue = "";
            }
            return returnValue;
        }
        /// <summary>
        /// Makes sure the cache folder exists, lists its files into cached, adds up their sizes and
        /// returns the total in KB, rounded down and then increased by one. For example, 2500 bytes
        /// gives floor(2.44) = 2, so "3" is returned, and an empty folder gives "1". A failure
        /// returns "".
        /// </summary>
        private string __main_checkcache()
        {
            string dirSize = "";
            string curFile = "";
            string returnValue;
            try
            {
                dirSize = "0";
                __main_cached.Clear();
                if ((! (System.IO.Directory.Exists(System.IO.Path.Combine(b4pdir, "cache")).ToString(cul).ToLower(cul) == "true")).ToString(cul).ToLower(cul) == "true")
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(b4pdir, "cache"));
                Other.FileSearch("__main_cached", "cache", "*");
                curFile = ("0");
                double last = (__main_cached.Count - 1d);
                double n = double.Parse(curFile, cul);
                while (n <= last)
                {
                    // Each listed name is combined with b4pdir before its size is read, so
                    // FileSearch is expected to return names relative to that folder.
                    dirSize = ((dirSize == "" ? 0d : double.Parse(dirSize, cul)) + new System.IO.FileInfo(System.IO.Path.Combine(b4pdir, __main_cached[(int)(curFile == "" ? 0d : double.Parse(curFile, cul))].ToString())).Length).ToString(cul);
                    n = n + 1d;
                    curFile = (n).ToString(cul);
                }
                returnValue = ((System.Math.Floor((dirSize == "" ? 0d : double.Parse(dirSize, cul)) / 1024d)) + 1d).ToString(cul);
            }
            catch (System.Exception __localErrorObject)
            {
                ShowError(__localErrorObject, "__main_checkcache");
                returnValue = "";
            }
            return returnValue;
        }
    }
}
