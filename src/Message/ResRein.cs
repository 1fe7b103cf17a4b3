/*
 * Carries three required int fields, transferLevel, level and exp, which protobuf-net writes in
 * field order 1 to 3. The three values arrive together in one message, and MsgID gives the
 * message's numeric id.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The role's new transfer (rebirth) level, level and experience.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResRein")]
  [System.Serializable]
  public class ResRein : IExtensible
  {
    public ResRein() {}
    private int _transferLevel;
    /// <summary>
    /// Plain varint under key byte 0x08. IsRequired makes protobuf-net write the value even when it
    /// is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"transferLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int transferLevel
    {
        get {
            return _transferLevel;
        }
        set {
            _transferLevel = value;
        }
    }

    private int _level;
    /// <summary>
    /// Key byte 0x10, so level 100 goes out as 0x10, 0x64.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
        get {
            return _level;
        }
        set {
            _level = value;
        }
    }

    private int _exp;
    /// <summary>
    /// Key byte 0x18. Values above 127 take more than one byte; for example, 1000 is 0xE8, 0x07.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
        get {
            return _exp;
        }
        set {
            _exp = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101103)]
        eMsgID = 1101103
    }

  }
}
