// Stand-in for the BinaryFile library: reads and writes bytes and 32-bit integers on a stream.
using System;
using System.IO;

namespace BinaryFile
{
	public class BinaryFile
	{
		private Stream stream;

		public BinaryFile(Stream stream, bool ascii)
		{
			this.stream = stream;
		}

		/// <summary>
		/// Reads count bytes, or fewer at the end of the stream, and returns how many it read.
		/// </summary>
		public int ReadBytes(byte[] buffer, int count)
		{
			int total = 0;
			int read = 1;
			while (total < count && read > 0)
			{
				read = stream.Read(buffer, total, count - total);
				total += read;
			}
			return total;
		}

		public void WriteBytes(byte[] buffer)
		{
			stream.Write(buffer, 0, buffer.Length);
		}

		public void WriteBytes(byte[] buffer, int offset, int count)
		{
			stream.Write(buffer, offset, count);
		}

		public int ReadInt32()
		{
			byte[] bytes = new byte[4];
			if (ReadBytes(bytes, 4) < 4)
				throw new EndOfStreamException();
			return BitConverter.ToInt32(bytes, 0);
		}

		public void WriteInt32(int value)
		{
			WriteBytes(BitConverter.GetBytes(value));
		}

		public long Position
		{
			get { return stream.Position; }
		}

		public long Length
		{
			get { return stream.Length; }
		}
	}
}
