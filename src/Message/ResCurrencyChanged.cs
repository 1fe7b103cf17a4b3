/*
 * Defines a protobuf-net message with two required ints, Currency at tag 1 and value at tag 2,
 * plus the MsgID number for this message type.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// One currency of the role changed; Currency names which one.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResCurrencyChanged")]
  [System.Serializable]
  public class ResCurrencyChanged : IExtensible
  {
    public ResCurrencyChanged() {}
    private int _Currency;
    /// <summary>
    /// Currency is a bare int with no enum bound to it, so mapping numbers to currencies is left to
    /// whoever reads the message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Currency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Currency
    {
        get {
            return _Currency;
        }
        set {
            _Currency = value;
        }
    }

    /// <summary>
    /// value is a plain varint, so 250 takes two bytes and a negative amount takes ten.
    /// </summary>
    private int _value;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1021101)]
        eMsgID = 1021101
    }

  }
}
