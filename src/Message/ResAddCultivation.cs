/*
 * Defines a protobuf-net message with one required int, value, at tag 1, and the MsgID number for
 * this message type.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Cultivation the role gained.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResAddCultivation")]
  [System.Serializable]
  public class ResAddCultivation : IExtensible
  {
    public ResAddCultivation() {}
    /// <summary>
    /// The property is itself named value, so inside the setter the name value means the setter's
    /// implicit parameter, and that parameter is what gets stored in _value.
    /// </summary>
    private int _value;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int value
    {
        get {
            return _value;
        }
        set {
            _value = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101105)]
        eMsgID = 1101105
    }

  }
}
