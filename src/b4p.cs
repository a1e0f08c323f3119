/*
 * Holds the program's shared state and entry point. The constructor wires helper objects, runs
 * initialize and then __main_app_start, and Main keeps the message loop alive until mainForm
 * closes. Objects are kept both in typed fields and by name in htControls, with
 * CEnhancedObject.htShemotAzamim holding the reverse object-to-name map, and code that replaces an
 * object updates both tables. Values are mostly strings compared through LCompareEqual, which
 * treats numeric text as numbers. __main_updategamer downloads a gamer's feed into a temporary
 * cache file, hands it to __main_encryptfile and refreshes the display, recovering from a failure
 * by calling itself again in a cleanup mode.
 */
using System.Windows.Forms;
using System.Data;
using System;
using System.IO;
using System.Collections.Generic;
using HTTP;
namespace Telnorel {
	public partial class b4p{
		public delegate string del0();
		public delegate string del1(string var1);
		public delegate string del2(string var1, string var2);
		public delegate string del3(string var1, string var2, string var3);
		/// <summary>
		/// Maps a name such as "__main_response" to its current object; __main_updategamer reads
		/// objects back through this table rather than the typed fields, so both must point to the
		/// same instance.
		/// </summary>
		public System.Collections.Hashtable htControls = new System.Collections.Hashtable();
		public System.Collections.Hashtable htSubs = new System.Collections.Hashtable();
		/// <summary>
		/// Open streams by key; Hashtable.Add throws if the key is already present, so a stream
		/// left under "_main_c1" makes the next download fail at that Add and take the cleanup
		/// path, which closes and removes it.
		/// </summary>
		public System.Collections.Hashtable htStreams = new System.Collections.Hashtable();
		/// <summary>
		/// Every number and text conversion uses this culture, so "1.5" parses the same whatever
		/// the machine's regional settings.
		/// </summary>
		public System.Globalization.CultureInfo cul = System.Globalization.CultureInfo.InvariantCulture;
		public string b4pdir = Path.GetDirectoryName(typeof(b4p).Assembly.Location);
		public string dateFormat = "MM/dd/yyyy";
		/// <summary>
		/// __main_datediff sets this to "HH:mm" for hours and minutes and to "HH:mm:ss" for
		/// seconds, and the field keeps the last value afterward.
		/// </summary>
		public string timeFormat = "HH:mm";
		public double fixX = 1, fixY = 1, scaleX = 1, scaleY = 1;
		public Form mainForm;
		public Telnorel.Other Other;
		/// <summary>
		/// Locals saved by a failing sub before it calls itself in resume mode; __main_updategamer
		/// keeps bytes read at index 0 and the tile URL at index 1.
		/// </summary>
		public string[] localVars = new string[0];
		public Exception lastError;
		/// <summary>
		/// One resume flag per sub: a nonzero value tells that sub's next call to restore localVars
		/// and run its cleanup branch instead of the normal one.
		/// </summary>
		public int err__main_updategamer, err__main_savepicfromweb, err__main_deleteit;
		public Common.Crypto __main_crypto;
		public System.Hardware __main_hw;
		public FormLib.FormLib __main_flb, __main_flb2, __main_flb3, __main_flb4, __main_flb5;
		public Door.Object __main_dobj;
		public HTTP.WebRequest __main_request;
		public HTTP.WebResponse __main_response;
		public BinaryFile.BinaryFile __main_reader, __main_writer;
		public System.Collections.ArrayList __main_cached;
		public Telnorel.EnhancedControls.CEnhancedForm __main_frmgamers, __main_frmhelp, __main_frmsettings, __main_frmgames, __main_frmmain;
		public Telnorel.EnhancedControls.CEnhancedPanel __main_desktop, __main_desktop2, __main_desktop3, __main_desktop4, __main_desktop5, __main_separator;
		public Telnorel.EnhancedControls.CEnhancedImageButton __main_cmdgamerdown, __main_cmdgamerup, __main_cmdgameradd, __main_cmdgamerdelete, __main_cmdclearcache, __main_cmdgamerright, __main_cmdgamerleft, __main_cmdprev, __main_cmdnext, __main_cmdgamerright2, __main_cmdgamerleft2, __main_cmdgamers, __main_cmdupdate, __main_cmdgames;
		public Telnorel.EnhancedControls.CEnhancedTextBox __main_txtgameradd;
		public Telnorel.EnhancedControls.CEnhancedListBox __main_listgamers;
		public Telnorel.EnhancedControls.CEnhancedLabel __main_lbltitle3, __main_lblhelp, __main_lbltitle4, __main_lblcache, __main_lblcachehelp, __main_lbltitle5, __main_lblgamer, __main_lblscore, __main_lblzone, __main_lblgames, __main_lblstatus, __main_lblgamer2, __main_lbllastupdated;
		public Telnorel.EnhancedControls.CEnhancedImage __main_topback, __main_topback2, __main_topback3, __main_topback4, __main_topback5, __main_pictile, __main_picreputation, __main_gamerback, __main_picgamercard, __main_picavatar;
		public Telnorel.EnhancedControls.CEnhancedTimer __main_timer1, __main_timer2;
		public Telnorel.EnhancedControls.CEnhancedMenu __main_mnuabout, __main_mnupage, __main_mnunext, __main_mnuprev, __main_mnuoptions2, __main_mnuupdateall2, __main_mnusettings2, __main_mnuabout2, __main_mnugamers;
		public string var__main_gamertag = "", var__main_curgamer = "0", var__main_totgamers = "0", var__main_page = "1", var__main_maxpages = "0", var__main_numgames = "0";
		public string var__main_token = "", var__main_gsh = "", var__main_gshnum = "0", var__main_slidewhere = "", var__main_cachedpic = "";
		public string var__main_offset1 = "", var__main_offset2 = "", var__main_ctop = "", var__main_cleft = "", var__main_cright = "";
		public string var__main_passphrase = "gamercard cache";
		public string[] var__main_gamers = new string[100];
		public string[] var__main_liveinfogamer = new string[] {"", "", "", "", "", "", ""};
		public string[] var__main_liveinfogames = new string[] {""};
		public string[] var__main_gameinfo = new string[0];
		public byte[] var__main_secret = new byte[0], var__main_data = new byte[0], var__main_temp = new byte[0], var__main_buffer = new byte[0];
		/// <summary>
		/// Sets the runtime state, builds the forms and runs app_start.
		/// </summary>
		public b4p(){
			Other = new Telnorel.Other(this);
			CEnhancedObject.program = this;
			// The reverse name map is cleared before initialize, so it holds only objects
			// registered by this instance.
			CEnhancedObject.htShemotAzamim.Clear();
			initialize();
			__main_app_start();
		}
		[STAThread]
		static void Main(){
			b4p program = new b4p();
			// The loop runs without showing mainForm again, so the form that app_start put in front stays there.
			ApplicationContext context = new ApplicationContext();
			// Only mainForm closing ends the loop; closing any other form leaves the program
			// running.
			program.mainForm.FormClosed += delegate { context.ExitThread(); };
			Application.Run(context);
		}
		public void ShowError(Exception e, string subName){
			MessageBox.Show("Error in sub " + subName + ": " + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}
		/// <summary>
		/// Equal as numbers when both sides are numbers, else as strings.
		/// </summary>
		public bool LCompareEqual(string left, string right){
			double leftNumber, rightNumber;
			if(double.TryParse(left, System.Globalization.NumberStyles.Float, cul, out leftNumber) && double.TryParse(right, System.Globalization.NumberStyles.Float, cul, out rightNumber))
				return leftNumber == rightNumber;
			return left == right;
		}
		/// <summary>
		/// Applies the same rule as LCompareEqual, so both names give the same result for any pair.
		/// </summary>
		public bool RCompareEqual(string left, string right){
			return LCompareEqual(left, right);
		}
		public void CloseProgram(){
			Application.Exit();
		}
		/// <summary>
		/// A var__main_silent equal to "true" skips the message boxes and the picture and display
		/// refresh, so only the encrypted cache file is rebuilt. Every path returns "".
		/// </summary>
		private string __main_updategamer (string var__main_silent){
			 string varJret ;
			string _old__main_bytesread = "";
			string _old__main_tileurl = "";
			int _nsp_updategamer = 0;
			bool _resume_updategamer = false;
			try{				
				// A nonzero flag means this call came from the catch block below; clearing it
				// makes the next ordinary call download again instead of cleaning up.
				if(err__main_updategamer > 0){
					_old__main_tileurl = localVars[1];
					_old__main_bytesread = localVars[0];
					if(err__main_updategamer == 1){					
						err__main_updategamer=0;							
						_resume_updategamer = true;
					}			
				}
				if(!_resume_updategamer){
					Cursor.Current = Cursors.WaitCursor;
					// From here on a failure is recovered through the resume call rather than
					// reported with ShowError.
					_nsp_updategamer = 1;
					// The old response's entry is dropped from the reverse map before replacement
					// so that map keeps no stale object; the request, reader and writer repeat
					// this step.
					if(htControls[("__main_response")] != null)
						CEnhancedObject.htShemotAzamim.Remove(htControls[("__main_response")]);
					__main_response = new HTTP.WebResponse();
					htControls[("__main_response")] = __main_response;
					CEnhancedObject.htShemotAzamim[__main_response] = "__main_response";
					if(htControls[("__main_request")] != null)
						CEnhancedObject.htShemotAzamim.Remove(htControls[("__main_request")]);
					__main_request = new HTTP.WebRequest("http://gamercard.example/basicfeed.php?g="+var__main_gamertag);
					htControls[("__main_request")] = __main_request;
					CEnhancedObject.htShemotAzamim[__main_request] = "__main_request";
					((HTTP.WebResponse)htControls[("__main_response")]).Value=__main_request.GetResponse();
					if(htControls[("__main_reader")] != null)
						CEnhancedObject.htShemotAzamim.Remove(htControls[("__main_reader")]);
					__main_reader = new BinaryFile.BinaryFile(((HTTP.WebResponse)htControls[("__main_response")]).GetStream(),true);
					htControls[("__main_reader")] = __main_reader;
					CEnhancedObject.htShemotAzamim[__main_reader] = "__main_reader";
					// The second argument to Path.Combine already starts with the absolute b4pdir,
					// so Combine returns it unchanged. The tag is lowercased, so "Foo" and "foo"
					// share one file.
					htStreams.Add("_main_c1",new CStreamRandom(System.IO.Path.Combine(b4pdir,b4pdir+"\\cache\\"+var__main_gamertag.ToLower(cul)+"_tmp.txt"),FileMode.OpenOrCreate,FileAccess.ReadWrite));
					if(htControls[("__main_writer")] != null)
						CEnhancedObject.htShemotAzamim.Remove(htControls[("__main_writer")]);
					__main_writer = new BinaryFile.BinaryFile(((Stream)htStreams[("_main_c1")]),false);
					htControls[("__main_writer")] = __main_writer;
					CEnhancedObject.htShemotAzamim[__main_writer] = "__main_writer";
					// The response is copied in 4096-byte chunks, and each count passes through a
					// string and back. For example, a 10000-byte body is written as 4096, 4096 and
					// 1808 bytes, then a count of 0 ends the loop.
					var__main_buffer=new byte[4096];
					_old__main_bytesread =Convert.ToString((((BinaryFile.BinaryFile)htControls[("__main_reader")]).ReadBytes(var__main_buffer,4096)),cul);
					while((_old__main_bytesread == "" ? 0d : double.Parse(_old__main_bytesread,cul)) > 0){
						((BinaryFile.BinaryFile)htControls[("__main_writer")]).WriteBytes(var__main_buffer,0,(int)(_old__main_bytesread == "" ? 0d : double.Parse(_old__main_bytesread,cul)));
						_old__main_bytesread =Convert.ToString((((BinaryFile.BinaryFile)htControls[("__main_reader")]).ReadBytes(var__main_buffer,4096)),cul);
					}
					// The temporary file is closed here, before __main_encryptfile reads it and
					// before it is deleted below.
					if(htStreams.Contains("_main_c1")){
						((IStream)htStreams[("_main_c1")]).Close();
						htStreams.Remove("_main_c1");
						GC.Collect();
					}
					((HTTP.WebResponse)htControls[("__main_response")]).Close();
					// Encrypts the plain temporary copy into <gamertag>.txt, and the temporary
					// copy is removed afterwards.
					__main_encryptfile(b4pdir+ "\\cache\\"+var__main_gamertag.ToLower(cul) + "_tmp.txt",b4pdir+ "\\cache\\"+var__main_gamertag.ToLower(cul) + ".txt");
					if(System.IO.File.Exists(System.IO.Path.Combine(b4pdir,b4pdir+"\\cache\\"+var__main_gamertag.ToLower(cul) + "_tmp.txt")).ToString(cul).ToLower(cul) == "true")
						System.IO.File.Delete(System.IO.Path.Combine(b4pdir,b4pdir+"\\cache\\"+var__main_gamertag.ToLower(cul) + "_tmp.txt"));
					// The test passes for any value other than "true" itself. "TRUE" or "" still
					// shows messages, since neither is numeric and the string compare is
					// case-sensitive.
					if((!LCompareEqual(var__main_silent,"true")).ToString(cul).ToLower(cul) == "true"){
						__main_loadgamer();
						// Spaces in the tag become %20 in the picture URLs, while the saved file
						// names use the lowercased tag.
						__main_savepicfromweb("http://avatar.xboxlive.com/avatar/"+var__main_gamertag.Replace(" ", "%20")+"/avatar-body.png",var__main_gamertag.ToLower(cul) + "_av.png");
						__main_savepicfromweb("http://gamercard.example/classic/"+var__main_gamertag.Replace(" ", "%20")+".jpg",var__main_gamertag.ToLower(cul) + "_gc.png");
						// The tile address is read from index 1 of var__main_liveinfogamer after
						// __main_loadgamer has run; a null entry is passed on as an empty URL.
						_old__main_tileurl =var__main_liveinfogamer[1];
						__main_savepicfromweb(_old__main_tileurl == null ? "" : _old__main_tileurl,var__main_gamertag.ToLower(cul) + "_tile.png");
						MessageBox.Show(var__main_gamertag+" was updated succesfully.","",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
						__main_showgamer();
					}
					Cursor.Current = Cursors.Default;
					varJret="";
				}
				else{
					// A download that failed after the temporary file was opened leaves it open and partial.
					if(htStreams.Contains("_main_c1")){
						((IStream)htStreams[("_main_c1")]).Close();
						// Only the temporary file of this attempt is deleted; the existing
						// encrypted <gamertag>.txt is left as it was.
						htStreams.Remove("_main_c1");
						System.IO.File.Delete(System.IO.Path.Combine(b4pdir,b4pdir+"\\cache\\"+var__main_gamertag.ToLower(cul)+"_tmp.txt"));
					}
					((HTTP.WebResponse)htControls[("__main_response")]).Close();
					Cursor.Current = Cursors.Default;
					if((!LCompareEqual(var__main_silent,"true")).ToString(cul).ToLower(cul) == "true"){
						MessageBox.Show("Can't download data. Please check your Internet connection and try again.","",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
					}
					varJret="";
				}
			}
			catch(Exception _e){
				// The count is still 0 only if the failure came before the download began or
				// during the cleanup branch, so that error is shown and "" is returned.
				if(_nsp_updategamer > 0){
					lastError = _e;
					err__main_updategamer = _nsp_updategamer;
					// Locals are saved in the order the resume branch reads them, and the single
					// recursive call runs the cleanup and supplies the return value.
					localVars = new string[] {_old__main_bytesread,_old__main_tileurl};
					varJret = Convert.ToString(__main_updategamer(var__main_silent),cul);
				}
				else{
					ShowError(_e,"__main_updategamer");
					varJret="";
				}
			}
			return varJret;
		}
		/// <summary>
		/// Units are matched case-sensitively against "d", "h", "m" and "s". A result is negative
		/// when var__main_dt2 is earlier than var__main_dt1.
		/// </summary>
		private string __main_datediff (string var__main_units, string var__main_dt1, string var__main_dt2){
			 string varJret ;
			string _ms1;
			string _ms2;
			try{
				if(LCompareEqual(var__main_units,"d")){
					// Setting the shared format field here also changes the value other code sees
					// after this call.
					dateFormat = "MM/dd/yyyy";
					_ms1 = Convert.ToString(Other.DateTimeParse(var__main_dt1,dateFormat),cul);
					_ms2 = Convert.ToString(Other.DateTimeParse(var__main_dt2,dateFormat),cul);
					// The parsed values are in ticks. For example, 01/01/2020 to 01/03/2020 gives 2.
					varJret = Convert.ToString((((_ms2 == "" ? 0d : double.Parse(_ms2,cul)) - (_ms1 == "" ? 0d : double.Parse(_ms1,cul))) / TimeSpan.TicksPerDay),cul);
				}
				else if(LCompareEqual(var__main_units,"h")){
					timeFormat = "HH:mm";
					_ms1 = Convert.ToString(Other.DateTimeParse(var__main_dt1,timeFormat),cul);
					_ms2 = Convert.ToString(Other.DateTimeParse(var__main_dt2,timeFormat),cul);
					// For example, 09:00 to 10:30 gives 1.5.
					varJret = Convert.ToString((((_ms2 == "" ? 0d : double.Parse(_ms2,cul)) - (_ms1 == "" ? 0d : double.Parse(_ms1,cul))) / TimeSpan.TicksPerHour),cul);
				}
				else if(LCompareEqual(var__main_units,"m")){
					timeFormat = "HH:mm";
					_ms1 = Convert.ToString(Other.DateTimeParse(var__main_dt1,timeFormat),cul);
					_ms2 = Convert.ToString(Other.DateTimeParse(var__main_dt2,timeFormat),cul);
					// For example, 09:00 to 10:30 gives 90.
					varJret = Convert.ToString((((_ms2 == "" ? 0d : double.Parse(_ms2,cul)) - (_ms1 == "" ? 0d : double.Parse(_ms1,cul))) / TimeSpan.TicksPerMinute),cul);
				}
				else if(LCompareEqual(var__main_units,"s")){
					// Seconds need the longer pattern. For example, 10:00:00 to 10:00:45 gives 45.
					timeFormat = "HH:mm:ss";
					_ms1 = Convert.ToString(Other.DateTimeParse(var__main_dt1,timeFormat),cul);
					_ms2 = Convert.ToString(Other.DateTimeParse(var__main_dt2,timeFormat),cul);
					varJret = Convert.ToString((((_ms2 == "" ? 0d : double.Parse(_ms2,cul)) - (_ms1 == "" ? 0d : double.Parse(_ms1,cul))) / TimeSpan.TicksPerSecond),cul);
				}
				else{
					// Unknown units such as "D" or "w" return "" without parsing either value.
					varJret="";
				}
			}
			catch(Exception _e){
				// Any exception in parsing or arithmetic is shown, and "" is returned, the same as
				// for unknown units.
				ShowError(_e,"__main_datediff");
				varJret="";
			}
			return varJret;
		}
	}
}
