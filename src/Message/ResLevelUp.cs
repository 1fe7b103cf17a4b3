/*
 * Carries a role's level and experience as two required int fields for protobuf-net, with the
 * message's numeric id in MsgID.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The role's new level and experience.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResLevelUp")]
  [System.Serializable]
  public class ResLevelUp : IExtensible
  {
    public ResLevelUp() {}
    private int _level;
    /// <summary>
    /// TwosComplement writes a plain varint, so level 5 goes out as key byte 0x08 (field 1, varint)
    /// and then 0x05. IsRequired makes protobuf-net write the field even when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// This is field 2, so its key byte is 0x10. A negative value takes ten bytes under this
    /// format.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101102)]
        eMsgID = 1101102
    }

  }
}
