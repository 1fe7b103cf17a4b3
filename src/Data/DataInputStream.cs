using System;
using System.IO;
using System.Text;

namespace Data
{
	/// <summary>
	/// Reader of the binary config tables (t_xxxBean.bytes), in the layout of Java's DataInputStream:
	/// ints are 4 bytes big-endian, a string is a 2-byte big-endian byte length followed by modified
	/// UTF-8. The tables have no header or row count; a container reads rows while Available() != 0.
	/// Reading past the end throws EndOfStreamException, as Java's readInt/readUTF do.
	/// </summary>
	public class DataInputStream
	{
		private byte[] buffer;
		private int position;

		public DataInputStream(byte[] bytes)
		{
			buffer = bytes;
			position = 0;
		}

		/// <summary>
		/// Bytes left to read.
		/// </summary>
		public int Available()
		{
			CheckOpen();
			return buffer.Length - position;
		}

		public int ReadInt()
		{
			Require(4);
			int value = (buffer[position] << 24) | (buffer[position + 1] << 16) | (buffer[position + 2] << 8) | buffer[position + 3];
			position += 4;
			return value;
		}

		/// <summary>
		/// Reads a 2-byte unsigned length, then that many bytes of modified UTF-8 (1-, 2- and 3-byte
		/// forms; U+0000 is written as C0 80 and characters beyond the BMP as two 3-byte surrogates).
		/// </summary>
		public string ReadUTF()
		{
			Require(2);
			int length = (buffer[position] << 8) | buffer[position + 1];
			position += 2;
			Require(length);
			int end = position + length;
			StringBuilder sb = new StringBuilder(length);
			while (position < end)
			{
				int a = buffer[position];
				if (a < 0x80)
				{
					sb.Append((char)a);
					position += 1;
				}
				else if ((a & 0xE0) == 0xC0)
				{
					if (position + 2 > end)
						throw Malformed();
					int b = buffer[position + 1];
					if ((b & 0xC0) != 0x80)
						throw Malformed();
					sb.Append((char)(((a & 0x1F) << 6) | (b & 0x3F)));
					position += 2;
				}
				else if ((a & 0xF0) == 0xE0)
				{
					if (position + 3 > end)
						throw Malformed();
					int b = buffer[position + 1];
					int c = buffer[position + 2];
					if ((b & 0xC0) != 0x80 || (c & 0xC0) != 0x80)
						throw Malformed();
					sb.Append((char)(((a & 0x0F) << 12) | ((b & 0x3F) << 6) | (c & 0x3F)));
					position += 3;
				}
				else
				{
					throw Malformed();
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Lets the buffer go; any read after this throws ObjectDisposedException.
		/// </summary>
		public void Close()
		{
			buffer = null;
		}

		private void Require(int count)
		{
			CheckOpen();
			if (buffer.Length - position < count)
			{
				position = buffer.Length;
				throw new EndOfStreamException();
			}
		}

		private void CheckOpen()
		{
			if (buffer == null)
				throw new ObjectDisposedException("DataInputStream");
		}

		private IOException Malformed()
		{
			return new IOException("malformed input around byte " + position);
		}
	}
}
