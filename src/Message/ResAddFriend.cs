/*
 * Defines a protobuf-net message with one required FriendData, friendData, at tag 1, plus the
 * MsgID number for this message type.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A role became a friend.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResAddFriend")]
  [System.Serializable]
  public class ResAddFriend : IExtensible
  {
    public ResAddFriend() {}
    /// <summary>
    /// Holds the friend's record. As a reference, it stays null until it is set or read from the
    /// wire.
    /// </summary>
    private FriendData _friendData;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"friendData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public FriendData friendData
    {
        get {
            return _friendData;
        }
        set {
            _friendData = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1241104)]
        eMsgID = 1241104
    }

  }
}
