/*
 * Defines a protobuf-net message with one required int, fightPower, at tag 1, and the MsgID number
 * for this message type.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Change of the role's fight power.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResFightPower")]
  [System.Serializable]
  public class ResFightPower : IExtensible
  {
    public ResFightPower() {}
    private int _fightPower;
    /// <summary>
    /// The power is a plain varint: 120 takes one byte and 20000 takes three. Because the field is
    /// required, 0 is still written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"fightPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fightPower
    {
        get {
            return _fightPower;
        }
        set {
            _fightPower = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101104)]
        eMsgID = 1101104
    }

  }
}
