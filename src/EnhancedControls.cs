using System;
using System.Drawing;
using System.Windows.Forms;

namespace Telnorel.EnhancedControls
{
	/// <summary>
	/// A form that fills the screen, as on the handheld. Forms other than mainForm hide when
	/// closed, so they can be shown again.
	/// </summary>
	public class CEnhancedForm : Form
	{
		private b4p program;
		public string name;
		private Bitmap background;

		public CEnhancedForm(b4p program)
		{
			this.program = program;
			StartPosition = FormStartPosition.Manual;
			Bounds = Screen.PrimaryScreen.Bounds;
			background = new Bitmap(Width, Height);
			BackgroundImage = background;
		}

		/// <summary>
		/// Draws on the form's background.
		/// </summary>
		public Graphics graphics
		{
			get { return Graphics.FromImage(background); }
		}

		/// <summary>
		/// Shows the form in front; the first form shown is the program's main form.
		/// </summary>
		public void show()
		{
			if (program.mainForm == null)
				program.mainForm = this;
			Show();
			BringToFront();
		}

		public void AddEvents()
		{
			VisibleChanged += delegate
			{
				if (Visible)
					CEnhancedObject.RunSub(program, name, "show");
			};
			FormClosing += delegate(object sender, FormClosingEventArgs e)
			{
				if (this != program.mainForm && e.CloseReason != CloseReason.ApplicationExitCall)
				{
					e.Cancel = true;
					Hide();
				}
				CEnhancedObject.RunSub(program, name, "close");
			};
		}
	}

	public class CEnhancedPanel : Panel
	{
		private b4p program;
		public string name;

		public CEnhancedPanel(b4p program)
		{
			this.program = program;
		}

		public void AddEvents()
		{
			Click += delegate { CEnhancedObject.RunSub(program, name, "click"); };
		}
	}

	public class CEnhancedLabel : Label
	{
		public string name;

		public CEnhancedLabel(b4p program)
		{
		}

		public bool Transparent
		{
			set { if (value) BackColor = Color.Transparent; }
		}
	}

	public class CEnhancedImage : PictureBox
	{
		private b4p program;
		public string name;

		public CEnhancedImage(b4p program)
		{
			this.program = program;
		}

		public Bitmap MyBitmap
		{
			set { Image = value; }
		}

		/// <summary>
		/// "cCenterImage" or "cStretchImage", in any case.
		/// </summary>
		public string MyImageMode
		{
			set { SizeMode = string.Equals(value, "cStretchImage", StringComparison.OrdinalIgnoreCase) ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.CenterImage; }
		}

		public void AddEvents()
		{
			Click += delegate { CEnhancedObject.RunSub(program, name, "click"); };
		}
	}

	public class CEnhancedImageButton : Button
	{
		private b4p program;
		public string name;

		public CEnhancedImageButton(b4p program)
		{
			this.program = program;
		}

		public Bitmap MyBitmap
		{
			set { BackgroundImage = value; }
		}

		public string imageMode
		{
			set { BackgroundImageLayout = string.Equals(value, "cStretchImage", StringComparison.OrdinalIgnoreCase) ? ImageLayout.Stretch : ImageLayout.Center; }
		}

		/// <summary>
		/// A transparent button shows only its picture and text, with no border.
		/// </summary>
		public bool Transparent
		{
			set
			{
				FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard;
				FlatAppearance.BorderSize = value ? 0 : 1;
			}
		}

		public void AddEvents()
		{
			Click += delegate { CEnhancedObject.RunSub(program, name, "click"); };
		}
	}

	public class CEnhancedTextBox : TextBox
	{
		private b4p program;
		public string name;

		public CEnhancedTextBox(b4p program)
		{
			this.program = program;
		}

		public bool multiline
		{
			set { Multiline = value; }
		}

		public void AddEvents()
		{
			Click += delegate { CEnhancedObject.RunSub(program, name, "click"); };
		}
	}

	/// <summary>
	/// While selectionEvent is false, a change of selection runs no sub.
	/// </summary>
	public class CEnhancedListBox : ListBox
	{
		private b4p program;
		public string name;
		public bool selectionEvent = true;

		public CEnhancedListBox(b4p program)
		{
			this.program = program;
		}

		public void AddEvents()
		{
			SelectedIndexChanged += delegate
			{
				if (selectionEvent)
					CEnhancedObject.RunSub(program, name, "selectionchanged");
			};
		}
	}

	public class CEnhancedTimer : Timer
	{
		private b4p program;
		public string name;

		public CEnhancedTimer(b4p program)
		{
			this.program = program;
		}

		public void AddEvents()
		{
			Tick += delegate { CEnhancedObject.RunSub(program, name, "tick"); };
		}
	}

	public class CEnhancedMenu : MenuItem
	{
		private b4p program;
		public string name;

		public CEnhancedMenu(b4p program)
		{
			this.program = program;
		}

		/// <summary>
		/// Puts the menu on that form's menu bar, or under that menu.
		/// </summary>
		public void AddToObject(string parentName)
		{
			object parent = program.htControls[parentName];
			Form form = parent as Form;
			if (form == null)
			{
				((MenuItem)parent).MenuItems.Add(this);
				return;
			}
			if (form.Menu == null)
				form.Menu = new MainMenu();
			form.Menu.MenuItems.Add(this);
		}

		public void AddEvents()
		{
			Click += delegate { CEnhancedObject.RunSub(program, name, "click"); };
		}
	}
}
