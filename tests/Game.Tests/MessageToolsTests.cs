using System;
using Message;
using Xunit;

[Collection("MessageTools")]
public class MessageToolsTests
{
    [Fact]
    public void RequestRoundTripsWithItsRequiredFields()
    {
        var req = new ReqDart
        {
            skillId = "1001",
            startPos = new KVector3 { x = 1.5f, y = 0f, z = -2f },
            endPos = new KVector3 { x = 3f, y = 4f, z = 5f },
        };
        byte[] bytes = MessageTools.Serialize(req);
        // A larger buffer than the message: only len bytes are read.
        byte[] buffer = new byte[bytes.Length + 16];
        Array.Copy(bytes, buffer, bytes.Length);
        ReqDart back = MessageTools.deserialize<ReqDart>(buffer, bytes.Length);
        Assert.Equal("1001", back.skillId);
        Assert.Equal(-2f, back.startPos.z);
        Assert.Equal(4f, back.endPos.y);
    }

    [Fact]
    public void MissingRequiredFieldIsNotCheckedButCutBytesFail()
    {
        // protobuf-net 2.x does not enforce IsRequired: the missing field comes back null.
        byte[] bytes = MessageTools.Serialize(new ReqDart { skillId = "7", startPos = new KVector3 { x = 1f } });
        ReqDart back = MessageTools.deserialize<ReqDart>(bytes, bytes.Length);
        Assert.Null(back.endPos);
        // A frame cut inside a field is reported as an error.
        Assert.ThrowsAny<Exception>(() => MessageTools.deserialize<ReqDart>(bytes, bytes.Length - 2));
    }
}
