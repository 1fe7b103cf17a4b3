/*
 * Defines a protobuf-net message carrying one required FriendData, stranger, at tag 1, and the
 * MsgID number for this message type.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A role was added to the stranger list.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResAddStranger")]
  [System.Serializable]
  public class ResAddStranger : IExtensible
  {
    public ResAddStranger() {}
    private FriendData _stranger;
    /// <summary>
    /// As in the other FriendData messages here, the record is nested and length-prefixed. Only the
    /// tag number matters on the wire, not the name stranger.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"stranger", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public FriendData stranger
    {
        get {
            return _stranger;
        }
        set {
            _stranger = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1241107)]
        eMsgID = 1241107
    }

  }
}
