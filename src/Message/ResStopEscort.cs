/*
 * Reports how an escort ended through one required int field, stopType, with the message's numeric
 * id in MsgID.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The escort ended; stopType says how.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResStopEscort")]
  [System.Serializable]
  public class ResStopEscort : IExtensible
  {
    public ResStopEscort() {}
    private int _stopType;
    /// <summary>
    /// Written as a varint under key byte 0x08, and written even when it is 0 because of
    /// IsRequired. stopType 1 is the bytes 0x08, 0x01, and any int is accepted on decode.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"stopType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int stopType
    {
        get {
            return _stopType;
        }
        set {
            _stopType = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1151103)]
        eMsgID = 1151103
    }

  }
}
