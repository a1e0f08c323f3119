using System.IO;
using System.Text;

namespace Telnorel
{
	/// <summary>
	/// The file streams the generated code keeps in htStreams and closes through IStream.
	/// </summary>
	public interface IStream
	{
		void Close();
	}

	public class CStreamRandom : FileStream, IStream
	{
		public CStreamRandom(string path, FileMode mode, FileAccess access) : base(path, mode, access)
		{
		}
	}

	public class CStreamReader : StreamReader, IStream
	{
		public CStreamReader(string path, Encoding encoding) : base(path, encoding)
		{
		}
	}

	public class CStreamWriter : StreamWriter, IStream
	{
		public CStreamWriter(string path, bool append, Encoding encoding) : base(path, append, encoding)
		{
		}
	}
}
