using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace Telnorel
{
	/// <summary>
	/// Helpers the generated code calls for names, text, dates, pictures and file lists.
	/// </summary>
	public class Other
	{
		private b4p program;

		public Other(b4p program)
		{
			this.program = program;
		}

		public static string FixRuntimeControlName(string name, string module)
		{
			return "_" + module + "_" + name;
		}

		public string SubString(string text, int start, int count)
		{
			return text.Substring(start, count);
		}

		/// <summary>
		/// The ticks of the date parsed exactly with the format.
		/// </summary>
		public long DateTimeParse(string text, string format)
		{
			return DateTime.ParseExact(text, format, CultureInfo.InvariantCulture).Ticks;
		}

		/// <summary>
		/// No picture for "", else the picture read through a .NET stream, since libgdiplus
		/// does not see MONO_IOMAP's paths.
		/// </summary>
		public Bitmap GetBitmapFromString(string path)
		{
			if (path == "")
				return null;
			using (Stream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
				return ReadBitmap(stream);
		}

		public Bitmap GetBitmapFromResource(string name)
		{
			using (Stream stream = typeof(b4p).Assembly.GetManifestResourceStream(name))
				return ReadBitmap(stream);
		}

		/// <summary>
		/// Adds the files of folder (under b4pdir) that fit pattern to the list registered
		/// as listName, as paths relative to b4pdir, and returns their count.
		/// </summary>
		public int FileSearch(string listName, string folder, string pattern)
		{
			ArrayList list = (ArrayList)program.htControls[listName];
			string[] files = Directory.GetFiles(Path.Combine(program.b4pdir, folder), pattern);
			foreach (string file in files)
				list.Add(Path.Combine(folder, Path.GetFileName(file)));
			return files.Length;
		}

		private static Bitmap ReadBitmap(Stream stream)
		{
			using (Image image = Image.FromStream(stream))
				return new Bitmap(image);
		}
	}
}
