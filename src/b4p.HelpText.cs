using System;
using System.Windows.Forms;

using Telnorel;
using Telnorel.EnhancedControls;

namespace Telnorel
{
public partial class b4p
{
/// <summary>
/// Empties the score and zone labels, then builds the help label's text by appending one line at a
/// time. It returns "" on success and on failure, with any exception passed to ShowError.
/// </summary>
string __main_clearcontrols()
{
try
{
__main_lblscore.Text = "";
__main_lblzone.Text = "";

__main_lblhelp.Text = "WM Live v0.8.4 beta" + "\n";
__main_lblhelp.Text = __main_lblhelp.Text + "Copyright (c) 2009 - Sam Porter" + "\n" + "\n";
__main_lblhelp.Text = __main_lblhelp.Text + "This program is freeware for corporate AND personal use, so you can run this program in any commercial OR non-commercial setting." + "\n" + "\n";
__main_lblhelp.Text = __main_lblhelp.Text + "You can give feedback to the author via email at feedback@wmlive.example." + "\n";
__main_lblhelp.Text = __main_lblhelp.Text + "Updates and bug fixes:" + "\n" + "http://m.wmlive.example/wmlive" + "\n" + "\n";
__main_lblhelp.Text = __main_lblhelp.Text + "Xbox, Xbox Live, and all other Xbox Live specific terms are registered trademarks of Microsoft Corp.";
return "";
}
catch(Exception e)
{
ShowError(e,"__main_clearcontrols");
return "";
}
}
/// <summary>
/// Menu handler that forwards to the next-button click handler, so the menu item and the button run
/// the same code.
/// </summary>
string __main_mnunext_click()
{
try
{__main_cmdnext_click();
return "";
}
catch(Exception e)
{
ShowError(e,"__main_mnunext_click");
return "";
}
}
/// <summary>
/// Reads a timestamp by fixed position: the year at index 0, the month at 5, the day at 8 and HH:MM
/// at 11.
/// </summary>
string __main_minsupdated(string var__main_ladata)
{string returnstring = "";
string __main_lstrday = "";
string __main_lstrmonth = "";
string __main_datepart = "";
string __main_lstryear = "";
string __main_ltimepart = "";
try
{
// Empty input gives "50000", the same value returned when the date is not today.
if(var__main_ladata.Length.ToString(cul) == "0")
{
returnstring = "50000";
return returnstring;
}

__main_lstrday = Other.SubString(var__main_ladata, 8, 2);
__main_lstrmonth = Other.SubString(var__main_ladata, 5, 2);
__main_lstryear = Other.SubString(var__main_ladata, 0, 4);

// The code treats the parsed date and time as tick counts held in strings, and rebuilds them into
// DateTime values below; an empty string becomes tick 0.
__main_datepart = Other.DateTimeParse(__main_lstrmonth + "/" + __main_lstrday + "/" + __main_lstryear, dateFormat).ToString(cul);
__main_ltimepart = Other.DateTimeParse(Other.SubString(var__main_ladata, 11, 5), timeFormat).ToString(cul);

// Minutes are returned only when the day difference from now is "0". For any other day, the result
// is "50000".
if(__main_datediff("d", new DateTime((long)(__main_datepart == "" ? 0 : double.Parse(__main_datepart, cul))).ToString(dateFormat, cul), DateTime.Now.ToString(dateFormat, cul)) == "0")
{
returnstring = __main_datediff("m", new DateTime((long)(__main_ltimepart == "" ? 0 : double.Parse(__main_ltimepart, cul))).ToString(timeFormat, cul), DateTime.Now.ToString(timeFormat, cul));
return returnstring;
}

returnstring = "50000";

return returnstring;
}
catch(Exception e)
{
// Any failure yields "" instead of a number.
ShowError(e,"__main_minsupdated");
return "";
}
}
/// <summary>
/// Resize handler that lays out the form again through __main_rearrangeform5.
/// </summary>
string __main_flb5_resize()
{
try
{__main_rearrangeform5();

return "";
}
catch(Exception e)
{ShowError(e,"__main_flb5_resize");

return "";
}
}
}
}
