/*
 * Startup routine for the main screen, plus three small handlers. __main_app_start builds the
 * helper objects, registers each in htControls and CEnhancedObject.htShemotAzamim, and makes sure
 * the cache folder exists. It then creates five rows of hidden per-gamer controls on the desktop
 * panel, sets anchors and AutoScroll, lays out the five forms and centres their titles.
 * __main_hw_sipchanged repeats the five layout calls when the hardware object reports a change.
 * __main_cmdclearcache_click deletes cached entries that do not end in "txt" and refreshes the
 * size label. Every method here catches its own exceptions, passes them to ShowError with its
 * name, and returns an empty string.
 */
using System;

namespace Telnorel
{ 
  public partial class b4p
  {
private string __main_app_start()
{string __0_result = "";
				try {
// Registration pattern repeated for every helper object: drop the old object's entry from
// htShemotAzamim, build a new one, store it under the same key in htControls, and map the object
// back to its name string. Removing first means a second run of startup leaves no stale reverse
// entry for the replaced object.
if(htControls["__main_crypto"]!=null){CEnhancedObject.htShemotAzamim.Remove(htControls["__main_crypto"]);}__main_crypto = new Common.Crypto();
// The double negation compares bool-to-string results against "true", so this amounts to "if the
// cache directory under b4pdir does not exist, create it". The directory must exist before
// __main_checkcache runs on the next line, whose return value is discarded here.
htControls["__main_crypto"] = __main_crypto;CEnhancedObject.htShemotAzamim[__main_crypto] = "__main_crypto";if((!(System.IO.Directory.Exists(System.IO.Path.Combine(b4pdir, @"cache")).ToString(cul).ToLower(cul)==@"true")).ToString(cul).ToLower(cul)==@"true")
{System.IO.Directory.CreateDirectory(System.IO.Path.Combine(b4pdir, @"cache"));}__main_checkcache();
// Gamers are loaded and controls cleared before any runtime controls are created, so the loop
// below adds to a freshly cleared set.
__main_loadgamers();
__main_clearcontrols();
// The SIPChanged event goes through the shared CEnhancedObject.MetapelEruim handler. The object is
// registered under "__main_hw" in htShemotAzamim before the handler is attached.
if(htControls["__main_hw"]!=null){CEnhancedObject.htShemotAzamim.Remove(htControls["__main_hw"]);}__main_hw = new System.Hardware();
htControls["__main_hw"] = __main_hw;CEnhancedObject.htShemotAzamim[__main_hw] = "__main_hw";__main_hw.SIPChanged += new System.EventHandler(CEnhancedObject.MetapelEruim);
// Each FormLib wraps one named form (frmGames, frmMain, frmGamers, frmHelp, frmSettings) together
// with this instance, and its Resize event goes to the same shared handler. Only __main_flb is
// used further down, for text alignment.
if(htControls["__main_flb"]!=null){CEnhancedObject.htShemotAzamim.Remove(htControls["__main_flb"]);}__main_flb = new FormLib.FormLib(((System.Windows.Forms.Form)(CEnhancedObject.GetControlStringOrRef(@"main",@"frmGames"))),this);
htControls["__main_flb"] = __main_flb;CEnhancedObject.htShemotAzamim[__main_flb] = "__main_flb";__main_flb.Resize += new System.EventHandler(CEnhancedObject.MetapelEruim);
if(htControls["__main_flb2"]!=null){CEnhancedObject.htShemotAzamim.Remove(htControls["__main_flb2"]);}__main_flb2 = new FormLib.FormLib(((System.Windows.Forms.Form)(CEnhancedObject.GetControlStringOrRef(@"main",@"frmMain"))),this);
htControls["__main_flb2"] = __main_flb2;CEnhancedObject.htShemotAzamim[__main_flb2] = "__main_flb2";__main_flb2.Resize += new System.EventHandler(CEnhancedObject.MetapelEruim);
if(htControls["__main_flb3"]!=null){CEnhancedObject.htShemotAzamim.Remove(htControls["__main_flb3"]);}__main_flb3 = new FormLib.FormLib(((System.Windows.Forms.Form)(CEnhancedObject.GetControlStringOrRef(@"main",@"frmGamers"))),this);
htControls["__main_flb3"] = __main_flb3;CEnhancedObject.htShemotAzamim[__main_flb3] = "__main_flb3";__main_flb3.Resize += new System.EventHandler(CEnhancedObject.MetapelEruim);
if(htControls["__main_flb4"]!=null){CEnhancedObject.htShemotAzamim.Remove(htControls["__main_flb4"]);}__main_flb4 = new FormLib.FormLib(((System.Windows.Forms.Form)(CEnhancedObject.GetControlStringOrRef(@"main",@"frmHelp"))),this);
htControls["__main_flb4"] = __main_flb4;CEnhancedObject.htShemotAzamim[__main_flb4] = "__main_flb4";__main_flb4.Resize += new System.EventHandler(CEnhancedObject.MetapelEruim);
if(htControls["__main_flb5"]!=null){CEnhancedObject.htShemotAzamim.Remove(htControls["__main_flb5"]);}__main_flb5 = new FormLib.FormLib(((System.Windows.Forms.Form)(CEnhancedObject.GetControlStringOrRef(@"main",@"frmSettings"))),this);
htControls["__main_flb5"] = __main_flb5;CEnhancedObject.htShemotAzamim[__main_flb5] = "__main_flb5";__main_flb5.Resize += new System.EventHandler(CEnhancedObject.MetapelEruim);
if(htControls["__main_dobj"]!=null){CEnhancedObject.htShemotAzamim.Remove(htControls["__main_dobj"]);}__main_dobj = new Door.Object(false);
// __main_resizefordevice runs after every helper exists and before the dynamic controls are
// created, so the rows below are built after any device-specific sizing.
htControls["__main_dobj"] = __main_dobj;CEnhancedObject.htShemotAzamim[__main_dobj] = "__main_dobj";__main_resizefordevice();
string __0_i="";
__0_i = @"1";
				double 	__0_to = Double.Parse(@"5", cul);
double 	__0_step = Convert.ToDouble(1) ;
// The loop runs from 1 to 5 inclusive in steps of 1, one row per pass. The counter is a double
// that is round-tripped through strings with the invariant culture cul, and __0_i holds its text
// form ("1".."5"), which is used in the control names gPic1..gPic5 and so on.
for(double __0_ix = Double.Parse(__0_i, cul); __0_ix <= Double.Parse(__0_to.ToString(cul), cul); __0_ix = Double.Parse((__0_ix + __0_step).ToString(cul), cul)){__0_i = __0_ix.ToString(cul);
{
// Every control in a row goes into the panel found in htControls under "_main_desktop", so that
// panel must already be registered before startup reaches this loop.
string __0_spanel = @"_main_desktop".ToLower(cul);
// 32x32 picture at Left 5. Its Top is offset1 + i*offset2, where an empty string counts as 0. For
// example, with offset1 "10" and offset2 "40", row 2 sits at Top 90. The name is "_" plus the
// lower-cased result of FixRuntimeControlName, which is the key used for every later htControls
// lookup.
Telnorel.EnhancedControls.CEnhancedImage ___0_gpic__0_i = new Telnorel.EnhancedControls.CEnhancedImage(this);___0_gpic__0_i.name = @"_"+Telnorel.Other.FixRuntimeControlName(@"gPic"+ __0_i,@"main").ToLower(cul);((System.Windows.Forms.Control)___0_gpic__0_i).Left = (int)Double.Parse(@"5", cul)		;((System.Windows.Forms.Control)___0_gpic__0_i).Top = (int)Double.Parse((((var__main_offset1==@"")?0:(Double.Parse(var__main_offset1, cul))) + (((__0_i==@"")?0:(Double.Parse(__0_i, cul))) * ((var__main_offset2==@"")?0:(Double.Parse(var__main_offset2, cul))))).ToString(cul), cul)		;((System.Windows.Forms.Control)___0_gpic__0_i).Width = (int)Double.Parse(@"32", cul)		;((System.Windows.Forms.Control)___0_gpic__0_i).Height = (int)Double.Parse(@"32", cul)		;((System.Windows.Forms.Control)___0_gpic__0_i).BackColor = System.Drawing.Color.Beige		;((System.Windows.Forms.Control)___0_gpic__0_i).ForeColor = System.Drawing.Color.Black;((System.Windows.Forms.Control)htControls["_"+ __0_spanel]).Controls.Add(((System.Windows.Forms.Control)___0_gpic__0_i));
// Hashtable.Add throws on a duplicate key, so any entry left from an earlier run is removed first.
// That lets startup run again without an exception.
htControls.Remove(___0_gpic__0_i.name);
// AddEvents is called only after the control is in htControls. The image mode is then set through
// the lookup by name, not through the local variable.
htControls.Add(___0_gpic__0_i.name, ___0_gpic__0_i);___0_gpic__0_i.AddEvents();((Telnorel.EnhancedControls.CEnhancedImage)htControls["_"+Telnorel.Other.FixRuntimeControlName(@"gPic"+ __0_i,@"main").ToLower(cul)]).MyImageMode = @"cstretchimage";
((System.Windows.Forms.Control)(Telnorel.EnhancedControls.CEnhancedImage)htControls["_"+Telnorel.Other.FixRuntimeControlName(@"gPic"+ __0_i,@"main").ToLower(cul)]).BringToFront(); 
// Anchor value is the numeric sum of var__main_ctop and var__main_cleft, sent as a string. If both
// are empty, "0" is sent. Every control in the row is hidden after creation.
__main_changeproperty(@"gPic"+ __0_i,@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul)))).ToString(cul));((System.Windows.Forms.Control)htControls["_"+Telnorel.Other.FixRuntimeControlName(@"gPic"+ __0_i,@"main").ToLower(cul)]).Visible = false;
string __0_spanel2 = @"_main_desktop".ToLower(cul);
Telnorel.EnhancedControls.CEnhancedLabel ___1_gname__0_i = new Telnorel.EnhancedControls.CEnhancedLabel(this);___1_gname__0_i.name = @"_"+Telnorel.Other.FixRuntimeControlName(@"gName"+ __0_i,@"main").ToLower(cul);___1_gname__0_i.Left = (int)Double.Parse(@"44", cul)		;___1_gname__0_i.Top = (int)Double.Parse((((var__main_offset1==@"")?0:(Double.Parse(var__main_offset1, cul))) + (((__0_i==@"")?0:(Double.Parse(__0_i, cul))) * ((var__main_offset2==@"")?0:(Double.Parse(var__main_offset2, cul))))).ToString(cul), cul)		;___1_gname__0_i.Width = (int)Double.Parse(@"180", cul)		;___1_gname__0_i.Height = (int)Double.Parse(@"14", cul)		;___1_gname__0_i.Text = @"";___1_gname__0_i.BackColor = System.Drawing.Color.FromArgb((int)(Double.Parse(@"-2830136", cul)))		;___1_gname__0_i.ForeColor = System.Drawing.Color.Black;((System.Windows.Forms.Control)htControls["_"+ __0_spanel2]).Controls.Add(((System.Windows.Forms.Control)___1_gname__0_i));
htControls.Remove(___1_gname__0_i.name);
// The label's back color is overwritten with the desktop panel's current ARGB value, so it matches
// whatever colour the panel has at startup.
htControls.Add(___1_gname__0_i.name, ___1_gname__0_i);int ___ncolor = (int)Double.Parse((((System.Windows.Forms.Control)__main_desktop).BackColor.ToArgb()).ToString(cul), cul);((Telnorel.EnhancedControls.CEnhancedLabel)htControls["_"+Telnorel.Other.FixRuntimeControlName(@"gName"+ __0_i,@"main").ToLower(cul)]).BackColor = System.Drawing.Color.FromArgb(___ncolor);((Telnorel.EnhancedControls.CEnhancedLabel)htControls["_"+Telnorel.Other.FixRuntimeControlName(@"gName"+ __0_i,@"main").ToLower(cul)]).BringToFront();((System.Windows.Forms.Control)htControls["_"+Telnorel.Other.FixRuntimeControlName(@"gName"+ __0_i,@"main").ToLower(cul)]).Visible = false;
string __0_spanel3 = @"_main_desktop".ToLower(cul);
// Second text line sits 15 pixels below the name line. With the example offsets, row 2 gets Top
// 105.
Telnorel.EnhancedControls.CEnhancedLabel ___2_glast__0_i = new Telnorel.EnhancedControls.CEnhancedLabel(this);___2_glast__0_i.name = @"_"+Telnorel.Other.FixRuntimeControlName(@"gLast"+ __0_i,@"main").ToLower(cul);___2_glast__0_i.Left = (int)Double.Parse(@"44", cul)		;___2_glast__0_i.Top = (int)Double.Parse((((var__main_offset1==@"")?0:(Double.Parse(var__main_offset1, cul))) + (Double.Parse(@"15", cul)) + (((__0_i==@"")?0:(Double.Parse(__0_i, cul))) * ((var__main_offset2==@"")?0:(Double.Parse(var__main_offset2, cul))))).ToString(cul), cul)		;___2_glast__0_i.Width = (int)Double.Parse(@"180", cul)		;___2_glast__0_i.Height = (int)Double.Parse(@"14", cul)		;___2_glast__0_i.Text = @"";___2_glast__0_i.BackColor = System.Drawing.Color.FromArgb((int)(Double.Parse(@"-2830136", cul)))		;___2_glast__0_i.ForeColor = System.Drawing.Color.Black;((System.Windows.Forms.Control)htControls["_"+ __0_spanel3]).Controls.Add(((System.Windows.Forms.Control)___2_glast__0_i));
htControls.Remove(___2_glast__0_i.name);
// Font size drops to 7 points while keeping the existing font name and style. A new Font object is
// built because the size is fixed once a Font is created.
htControls.Add(___2_glast__0_i.name, ___2_glast__0_i);int ___ncolor2 = (int)Double.Parse((((System.Windows.Forms.Control)__main_desktop).BackColor.ToArgb()).ToString(cul), cul);((Telnorel.EnhancedControls.CEnhancedLabel)htControls["_"+Telnorel.Other.FixRuntimeControlName(@"gLast"+ __0_i,@"main").ToLower(cul)]).BackColor = System.Drawing.Color.FromArgb(___ncolor2);((Telnorel.EnhancedControls.CEnhancedLabel)htControls["_"+Telnorel.Other.FixRuntimeControlName(@"gLast"+ __0_i,@"main").ToLower(cul)]).Font = new System.Drawing.Font(((Telnorel.EnhancedControls.CEnhancedLabel)htControls["_"+Telnorel.Other.FixRuntimeControlName(@"gLast"+ __0_i,@"main").ToLower(cul)]).Font.Name,(float)Double.Parse(@"7", cul),((Telnorel.EnhancedControls.CEnhancedLabel)htControls["_"+Telnorel.Other.FixRuntimeControlName(@"gLast"+ __0_i,@"main").ToLower(cul)]).Font.Style);((Telnorel.EnhancedControls.CEnhancedLabel)htControls["_"+Telnorel.Other.FixRuntimeControlName(@"gLast"+ __0_i,@"main").ToLower(cul)]).BringToFront();((System.Windows.Forms.Control)htControls["_"+Telnorel.Other.FixRuntimeControlName(@"gLast"+ __0_i,@"main").ToLower(cul)]).Visible = false;
string __0_spanel4 = @"_main_desktop".ToLower(cul);
Telnorel.EnhancedControls.CEnhancedLabel ___3_gpercback__0_i = new Telnorel.EnhancedControls.CEnhancedLabel(this);___3_gpercback__0_i.name = @"_"+Telnorel.Other.FixRuntimeControlName(@"gPercBack"+ __0_i,@"main").ToLower(cul);___3_gpercback__0_i.Left = (int)Double.Parse(@"44", cul)		;___3_gpercback__0_i.Top = (int)Double.Parse((((var__main_offset1==@"")?0:(Double.Parse(var__main_offset1, cul))) + (Double.Parse(@"28", cul)) + (((__0_i==@"")?0:(Double.Parse(__0_i, cul))) * ((var__main_offset2==@"")?0:(Double.Parse(var__main_offset2, cul))))).ToString(cul), cul)		;___3_gpercback__0_i.Width = (int)Double.Parse(@"180", cul)		;___3_gpercback__0_i.Height = (int)Double.Parse(@"5", cul)		;___3_gpercback__0_i.Text = @"a";___3_gpercback__0_i.BackColor = System.Drawing.Color.FromArgb((int)(Double.Parse(@"-2830136", cul)))		;___3_gpercback__0_i.ForeColor = System.Drawing.Color.Black;((System.Windows.Forms.Control)htControls["_"+ __0_spanel4]).Controls.Add(((System.Windows.Forms.Control)___3_gpercback__0_i));
htControls.Remove(___3_gpercback__0_i.name);
// Track colour is dark grey RGB(80,80,80).
htControls.Add(___3_gpercback__0_i.name, ___3_gpercback__0_i);((Telnorel.EnhancedControls.CEnhancedLabel)htControls["_"+Telnorel.Other.FixRuntimeControlName(@"gPercBack"+ __0_i,@"main").ToLower(cul)]).BackColor = System.Drawing.Color.FromArgb(80, 80, 80)		;((Telnorel.EnhancedControls.CEnhancedLabel)htControls["_"+Telnorel.Other.FixRuntimeControlName(@"gPercBack"+ __0_i,@"main").ToLower(cul)]).BringToFront();((System.Windows.Forms.Control)htControls["_"+Telnorel.Other.FixRuntimeControlName(@"gPercBack"+ __0_i,@"main").ToLower(cul)]).Visible = false;
// Track is anchored top, left and right, so it can stretch with the panel width.
__main_changeproperty(@"gPercBack"+ __0_i,@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul)))).ToString(cul));
string __0_spanel5 = @"_main_desktop".ToLower(cul);
// Fill bar with the same position and height as the track but width 0. When made visible, it
// therefore covers none of the track until its width is changed.
Telnorel.EnhancedControls.CEnhancedLabel ___4_gpercfore__0_i = new Telnorel.EnhancedControls.CEnhancedLabel(this);___4_gpercfore__0_i.name = @"_"+Telnorel.Other.FixRuntimeControlName(@"gPercFore"+ __0_i,@"main").ToLower(cul);___4_gpercfore__0_i.Left = (int)Double.Parse(@"44", cul)		;___4_gpercfore__0_i.Top = (int)Double.Parse((((var__main_offset1==@"")?0:(Double.Parse(var__main_offset1, cul))) + (Double.Parse(@"28", cul)) + (((__0_i==@"")?0:(Double.Parse(__0_i, cul))) * ((var__main_offset2==@"")?0:(Double.Parse(var__main_offset2, cul))))).ToString(cul), cul)		;___4_gpercfore__0_i.Width = (int)Double.Parse(@"0", cul)		;___4_gpercfore__0_i.Height = (int)Double.Parse(@"5", cul)		;___4_gpercfore__0_i.Text = @"a";___4_gpercfore__0_i.BackColor = System.Drawing.Color.FromArgb((int)(Double.Parse(@"-2830136", cul)))		;___4_gpercfore__0_i.ForeColor = System.Drawing.Color.Black;((System.Windows.Forms.Control)htControls["_"+ __0_spanel5]).Controls.Add(((System.Windows.Forms.Control)___4_gpercfore__0_i));
htControls.Remove(___4_gpercfore__0_i.name);
// Green fill, created after the track and then brought to front, so it draws over the grey track.
htControls.Add(___4_gpercfore__0_i.name, ___4_gpercfore__0_i);((Telnorel.EnhancedControls.CEnhancedLabel)htControls["_"+Telnorel.Other.FixRuntimeControlName(@"gPercFore"+ __0_i,@"main").ToLower(cul)]).BackColor = System.Drawing.Color.FromArgb(62, 150, 30)		;((Telnorel.EnhancedControls.CEnhancedLabel)htControls["_"+Telnorel.Other.FixRuntimeControlName(@"gPercFore"+ __0_i,@"main").ToLower(cul)]).BringToFront();
// Anchor for the fill uses the same top+left+right sum as the track.
__main_changeproperty(@"gPercFore"+ __0_i,@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul)))).ToString(cul));((System.Windows.Forms.Control)htControls["_"+Telnorel.Other.FixRuntimeControlName(@"gPercFore"+ __0_i,@"main").ToLower(cul)]).Visible = false;
}
}

// AutoScroll is turned on for desktop and desktop2 through desktop5, so content beyond a panel's
// visible area can be scrolled.
__main_changeproperty(@"desktop",@"AutoScroll",@"true");
__main_changeproperty(@"desktop2",@"AutoScroll",@"true");
__main_changeproperty(@"desktop3",@"AutoScroll",@"true");
__main_changeproperty(@"desktop4",@"AutoScroll",@"true");
__main_changeproperty(@"desktop5",@"AutoScroll",@"true");
// Anchor rules below follow one pattern: left-side buttons get top+left, right-side buttons get
// top+right, and full-width items (lists, text boxes, backgrounds, titles) get top+left+right.
// Each value is the sum of the string variables, with empty counted as 0.
__main_changeproperty(@"cmdGamerLeft",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul)))).ToString(cul));
__main_changeproperty(@"cmdGamerRight",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul)))).ToString(cul));
__main_changeproperty(@"cmdGamerLeft2",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul)))).ToString(cul));
__main_changeproperty(@"cmdGamerRight2",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul)))).ToString(cul));
__main_changeproperty(@"cmdGamerDelete",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul)))).ToString(cul));
__main_changeproperty(@"cmdGamerUp",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul)))).ToString(cul));
__main_changeproperty(@"cmdGamerDown",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul)))).ToString(cul));
__main_changeproperty(@"cmdGamerAdd",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul)))).ToString(cul));
__main_changeproperty(@"listGamers",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul)))).ToString(cul));
__main_changeproperty(@"txtGamerAdd",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul)))).ToString(cul));
// Background strips gamerBack and topBack..topBack5 add the three parts in a different order.
// Addition gives the same sum as top+left+right.
__main_changeproperty(@"gamerBack",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul)))).ToString(cul));
__main_changeproperty(@"topBack",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul)))).ToString(cul));
__main_changeproperty(@"topBack2",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul)))).ToString(cul));
__main_changeproperty(@"topBack3",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul)))).ToString(cul));
__main_changeproperty(@"topBack4",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul)))).ToString(cul));
__main_changeproperty(@"topBack5",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul)))).ToString(cul));
__main_changeproperty(@"picTile",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul)))).ToString(cul));
__main_changeproperty(@"lblZone",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul)))).ToString(cul));
__main_changeproperty(@"picReputation",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul)))).ToString(cul));
__main_changeproperty(@"cmdPrev",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul)))).ToString(cul));
__main_changeproperty(@"cmdNext",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul)))).ToString(cul));
__main_changeproperty(@"lblGames",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul)))).ToString(cul));
__main_changeproperty(@"lblGamer",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul)))).ToString(cul));
__main_changeproperty(@"lblGamer2",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul)))).ToString(cul));
__main_changeproperty(@"lblTitle3",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul)))).ToString(cul));
__main_changeproperty(@"lblTitle4",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul)))).ToString(cul));
__main_changeproperty(@"lblTitle5",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul)))).ToString(cul));
__main_changeproperty(@"cmdGames",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul)))).ToString(cul));
__main_changeproperty(@"cmdGamers",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul)))).ToString(cul));
__main_changeproperty(@"cmdUpdate",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul)))).ToString(cul));
__main_changeproperty(@"lblHelp",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul)))).ToString(cul));
__main_changeproperty(@"lblCacheHelp",@"Anchor",(((var__main_ctop==@"")?0:(Double.Parse(var__main_ctop, cul))) + ((var__main_cleft==@"")?0:(Double.Parse(var__main_cleft, cul))) + ((var__main_cright==@"")?0:(Double.Parse(var__main_cright, cul)))).ToString(cul));
// Layout runs for all five forms only after the anchors are set, so the anchors are in place when
// the layout code runs.
__main_rearrangeform();
__main_rearrangeform2();
__main_rearrangeform3();
__main_rearrangeform4();
__main_rearrangeform5();
// Title labels on several forms are centred, all through __main_flb, the FormLib built for
// frmGames.
__main_flb.TextAlignment(((System.Windows.Forms.Control)(CEnhancedObject.GetControlStringOrRef(@"main",@"lblGames"))),(int)__main_flb.alCenter);
__main_flb.TextAlignment(((System.Windows.Forms.Control)(CEnhancedObject.GetControlStringOrRef(@"main",@"lblGamer"))),(int)__main_flb.alCenter);
__main_flb.TextAlignment(((System.Windows.Forms.Control)(CEnhancedObject.GetControlStringOrRef(@"main",@"lblGamer2"))),(int)__main_flb.alCenter);
__main_flb.TextAlignment(((System.Windows.Forms.Control)(CEnhancedObject.GetControlStringOrRef(@"main",@"lblTitle3"))),(int)__main_flb.alCenter);
__main_flb.TextAlignment(((System.Windows.Forms.Control)(CEnhancedObject.GetControlStringOrRef(@"main",@"lblTitle4"))),(int)__main_flb.alCenter);
__main_flb.TextAlignment(((System.Windows.Forms.Control)(CEnhancedObject.GetControlStringOrRef(@"main",@"lblTitle5"))),(int)__main_flb.alCenter);
// __main_showgamer is the last startup step, after every row control exists and is hidden.
__main_showgamer();
// Result is an empty string on success and also in the catch block, so callers cannot tell the two
// apart from the return value.
__0_result = @"";
} catch(Exception ee) { ShowError(ee, "__main_app_start");__0_result = @"";
}
return __0_result;}private string __main_hw_sipchanged()
{
				// Handler for the hardware object's SIPChanged event path: it reruns the same five
				// layout calls made at the end of startup, in the same order.
				try {
__main_rearrangeform();
__main_rearrangeform2();
__main_rearrangeform3();
__main_rearrangeform4();
__main_rearrangeform5();
// Returns an empty string on success. Any exception goes to ShowError tagged with this method's
// name.
return @"";
} catch(Exception ee) { ShowError(ee, "__main_hw_sipchanged");return @"";
}
}private string __main_mnuabout2_click()
{
				try {
// Second About menu item reuses __main_mnuabout_click, so both menu entries behave alike.
__main_mnuabout_click();
return @"";
} catch(Exception ee) { ShowError(ee, "__main_mnuabout2_click");return @"";
}
}private string __main_cmdclearcache_click()
{string __1_result = "";
				try {
// __1_name holds the last three characters of each cached entry.
string __1_name = @"";
string __1_i = @"";
__1_i = @"0";
				// Upper bound is Count-1 with an inclusive loop, so indices 0..Count-1 are
				// visited. With an empty list the bound is -1 and the body never runs.
				double 	__1_to = Double.Parse((__main_cached.Count - Double.Parse(@"1", cul)).ToString(cul), cul);
double 	__1_step = Convert.ToDouble(1) ;
// Counter is a double turned into a string and back each pass. The string __1_i is what indexes
// __main_cached.
for(double __1_ix = Double.Parse(__1_i, cul); __1_ix <= Double.Parse(__1_to.ToString(cul), cul); __1_ix = Double.Parse((__1_ix + __1_step).ToString(cul), cul)){__1_i = __1_ix.ToString(cul);
{
// Takes the last three characters: the start index is Length-3 and the length is 3. For
// "scores.txt", Length 10 gives start 7 and the result "txt".
__1_name = Other.SubString(__main_cached[(int)((__1_i==@"")?0:(Double.Parse(__1_i, cul)))].ToString(), (int)((__main_cached[(int)((__1_i==@"")?0:(Double.Parse(__1_i, cul)))].ToString().Length - Double.Parse(@"3", cul))), (int)(Double.Parse(@"3", cul)));
// Only entries whose last three characters do not compare equal to "txt" through LCompareEqual are
// passed to __main_deleteit. The loop keeps indexing by position while deleting, and __main_cached
// is read again on each pass.
if(LCompareEqual(__1_name,@"txt")!=true){__main_deleteit(__main_cached[(int)((__1_i==@"")?0:(Double.Parse(__1_i, cul)))].ToString());} 
}
}

// Size label is rebuilt from __main_checkcache's return value after deleting, framed as "Cache
// size: " ... "kB.".
__main_lblcache.Text = @"Cache size: "+ __main_checkcache() +"kB.";__1_result = @"";
} catch(Exception ee) { ShowError(ee, "__main_cmdclearcache_click");__1_result = @"";
}
return __1_result;}  }
}
