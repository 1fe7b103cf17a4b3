/*
 * Defines another single-field request carrying only an entity id, sent as a protobuf varint under
 * tag 1. Its MsgID value, 1032102, is the one member that tells it apart from other entity-id-only
 * requests with the identical layout.
 */
using System;
using ProtoBuf;

namespace Message
{
  [global::ProtoBuf.ProtoContract(Name = @"ReqReviveUseProp")]
  [System.Serializable]
  public class ReqReviveUseProp : IExtensible
  {
    public ReqReviveUseProp() {}
    private int _entityId;
    /// <summary>
    /// Because the layout is the same as ReqReviveNormal, the bytes alone can't tell the two apart;
    /// only the message id separates them.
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
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1032102)]
        eMsgID = 1032102
    }
    

  }
}
