/*
 * Converts protobuf-net messages to and from byte arrays using two static MemoryStreams. Each call
 * resets its stream, so every call overwrites what the previous one left there. Serialize returns
 * a copy made with ToArray. deserialize reads only the first len bytes of the given array.
 */
using ProtoBuf;
using System.IO;

namespace Message
{
public class MessageTools
{
    public MessageTools()
    {
    }

    static MemoryStream mm = new MemoryStream();
    static MemoryStream mr = new MemoryStream();

    public static byte[] Serialize<K>(K msg) where K : IExtensible
    {
        byte[] bytes = null;
        mm.Position = 0;
        mm.SetLength(0);
        Serializer.Serialize<IExtensible>(mm, msg);
        bytes = mm.ToArray();
        return bytes;
    }

    public static K deserialize<K>(object bytes, int len) where K : IExtensible
    {
        mr.SetLength(0);
        mr.Position = 0;
        // Throws InvalidCastException if bytes is not a byte array. len must not exceed that
        // array's length.
        mr.Write((byte[])bytes, 0, len);
        mr.Position = 0;
        K result = Serializer.Deserialize<K>(mr);
        return result;
    }
}
}
