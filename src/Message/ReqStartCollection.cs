/*
 * Defines a protobuf-net message with one required int, entityId, at tag 1, and a MsgID enum with
 * the number for this message type.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Request to start collecting from an entity.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ReqStartCollection")]
  [System.Serializable]
  public class ReqStartCollection : IExtensible
  {
    public ReqStartCollection() {}
    private int _entityId;
    /// <summary>
    /// TwosComplement writes a plain varint: an id of 5 costs one byte, 300 costs two, and any
    /// negative id costs ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int entityId
    {
        get {
            return _entityId;
        }
        set {
            _entityId = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1162101)]
        eMsgID = 1162101
    }

  }
}
