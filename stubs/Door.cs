// Stand-in for the Door library: sets a control's property by name from its text, through the
// property type's converter (Anchor "13" is Top, Left and Right; AutoScroll "true").
using System.ComponentModel;
using System.Windows.Forms;

namespace Door
{
	public class Object
	{
		private Control control;

		public Object(bool option)
		{
		}

		public void FromControl(Control control)
		{
			this.control = control;
		}

		public void SetProperty(string name, string value)
		{
			PropertyDescriptor property = TypeDescriptor.GetProperties(control)[name];
			property.SetValue(control, property.Converter.ConvertFromInvariantString(value));
		}
	}
}
