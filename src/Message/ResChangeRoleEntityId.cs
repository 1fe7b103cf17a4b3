/*
 * Defines a protobuf-net message with two required ints, entityId at tag 1 and roleEntityId at tag
 * 2, and the MsgID number for this message type. Both are plain varints and are told apart only by
 * tag.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The escorted entity and the entity id of the role that owns it.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResChangeRoleEntityId")]
  [System.Serializable]
  public class ResChangeRoleEntityId : IExtensible
  {
    public ResChangeRoleEntityId() {}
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

    private int _roleEntityId;
    /// <summary>
    /// Keep this tag distinct from field 1. Swapping the two numbers would make a reader take the
    /// role's id for the escorted entity's.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"roleEntityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleEntityId
    {
        get {
            return _roleEntityId;
        }
        set {
            _roleEntityId = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1151105)]
        eMsgID = 1151105
    }

  }
}
