/*
 * Holds one reusable in-memory buffer that a server payload is copied into and then decoded field
 * by field. SetBytes must come first; it discards the previous contents and rewinds, so the Read
 * calls that follow consume values in order from the start. Every read goes through one
 * BinaryReader, which reads little-endian, and the shared singleton holds one payload at a time.
 * Close disposes both objects, and the singleton is not recreated afterwards.
 */
using System.IO;
using System.Text;

/// <summary>
/// 用于接收解释服务器返回的数据
/// </summary>
public class BinaryStreamReader
{
	
	private static BinaryStreamReader m_instance;

	private System.IO.MemoryStream m_stream;

	private System.IO.BinaryReader m_reader;

	private BinaryStreamReader ()
	{
		m_stream = new System.IO.MemoryStream ();
		m_reader = new System.IO.BinaryReader(m_stream);
	}

	/// <summary>
	/// Created on first access; every caller shares this buffer and its read position.
	/// </summary>
	public static BinaryStreamReader Singleton {
		get {
			if (m_instance == null) {
				m_instance = new BinaryStreamReader ();
			}
			return m_instance;
		}
	}

	/// <summary>
	/// Truncating to zero drops any longer earlier payload, and the final rewind makes the next
	/// read start at the first copied byte. For example, SetBytes(b, 4, 10) leaves a 10-byte stream
	/// positioned at 0.
	/// </summary>
	public void SetBytes (byte[] bytes, int offset, int len)
	{
        m_stream.SetLength(0);
        m_stream.Position = 0;
        m_stream.Write(bytes, offset, len);
        m_stream.Position = 0;
	}

	public int ReadInt32 ()
	{
	    return m_reader.ReadInt32();
	}

    public long ReadInt64()
    {
        return m_reader.ReadInt64();
    }

	/// <summary>
	/// Reads the string.
	/// </summary>
	public string ReadString ()
	{       
        // A string is a 16-bit length prefix followed by that many UTF-8 bytes. A zero or negative
        // length returns an empty string and consumes only the prefix.
        short len = m_reader.ReadInt16();
        if (len > 0)
        {
            var buffer = m_reader.ReadBytes(len);
            return Encoding.UTF8.GetString(buffer);
        }
        return string.Empty;
	}
	
	public short ReadInt16 ()
	{
       return m_reader.ReadInt16();
	}

    public float ReadFloat()
    {
        return m_reader.ReadSingle();
    }


    public double ReadFloat64()
    {
        return m_reader.ReadDouble();
    }
    public bool  ReadBool()
    {
        return m_reader.ReadBoolean();
    }

    public byte[] ReadBytes(int len)
    {
        return m_reader.ReadBytes(len);
    }

    public void Close()
    {
        if (m_stream != null)
            m_stream.Dispose();
        if (m_reader != null)
            m_reader.Close();
    }
}
