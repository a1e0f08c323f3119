// Stand-in for the FormLib library: raises Resize when its form is resized, and centres a
// label's text.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FormLib
{
	public class FormLib
	{
		public event EventHandler Resize;
		public readonly int alCenter = 1;

		public FormLib(Form form, object program)
		{
			form.Resize += delegate(object sender, EventArgs e)
			{
				if (Resize != null)
					Resize(this, e);
			};
		}

		public void TextAlignment(Control control, int alignment)
		{
			((Label)control).TextAlign = alignment == alCenter ? ContentAlignment.TopCenter : ContentAlignment.TopLeft;
		}
	}
}
