/*
 * Defines a protobuf-net message carrying one required FriendData value, applyInfo, at tag 1, plus
 * the MsgID number for this message type.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A role applied to become a friend.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResAddApplyFriend")]
  [System.Serializable]
  public class ResAddApplyFriend : IExtensible
  {
    public ResAddApplyFriend() {}
    private FriendData _applyInfo;
    /// <summary>
    /// FriendData travels as a nested, length-prefixed message. The same type is used for the
    /// entries of ResFriendList.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"applyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public FriendData applyInfo
    {
        get {
            return _applyInfo;
        }
        set {
            _applyInfo = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1241106)]
        eMsgID = 1241106
    }

  }
}
