/*
 * Answers whether the trumpet may be used with one required bool, success, for protobuf-net. MsgID
 * gives the message's numeric id.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Whether the trumpet may be used.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResUseTrumpet")]
  [System.Serializable]
  public class ResUseTrumpet : IExtensible
  {
    public ResUseTrumpet() {}
    private bool _success;
    /// <summary>
    /// Written as 0x08 followed by 0x01 for true or 0x00 for false. IsRequired keeps false on the
    /// wire instead of dropping it as the default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool success
    {
        get {
            return _success;
        }
        set {
            _success = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1141110)]
        eMsgID = 1141110
    }

  }
}
