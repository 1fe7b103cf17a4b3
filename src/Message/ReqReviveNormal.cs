/*
 * Defines a request that holds just an entity id, encoded by protobuf-net as a tag-1 varint and
 * paired with a nested MsgID constant. Fields it doesn't recognize that arrive with it are kept in
 * the extension object instead of being dropped.
 */
using System;
using ProtoBuf;

namespace Message
{
  [global::ProtoBuf.ProtoContract(Name = @"ReqReviveNormal")]
  [System.Serializable]
  public class ReqReviveNormal : IExtensible
  {
    public ReqReviveNormal() {}
    private int _entityId;
    /// <summary>
    /// Required, so a zero id is still written; a negative id grows to a ten-byte varint under this
    /// format.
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
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1032103)]
        eMsgID = 1032103
    }
    

  }
}
