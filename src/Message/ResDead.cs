/*
 * Defines a response naming two entities, the one that died and its killer, as required varints
 * under tags 1 and 2. Both ids are written even when zero, so a reader can't use absence to signal
 * a missing killer. The MsgID value is 1031105.
 */
using System;
using ProtoBuf;

namespace Message
{
  [global::ProtoBuf.ProtoContract(Name = @"ResDead")]
  [System.Serializable]
  public class ResDead : IExtensible
  {
    public ResDead() {}
    private int _entityId;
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

    private int _killerEntityId;
    /// <summary>
    /// Nothing here reserves a value for "no killer"; any such convention must be agreed by sender
    /// and reader.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"killerEntityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int killerEntityId
    {
        get {
            return _killerEntityId;
        }
        set {
            _killerEntityId = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1031105)]
        eMsgID = 1031105
    }

  }
}
