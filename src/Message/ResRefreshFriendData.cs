/*
 * Carries one FriendData record as a required nested message for protobuf-net, with the message's
 * numeric id in MsgID.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// New data of a role in one of the lists.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResRefreshFriendData")]
  [System.Serializable]
  public class ResRefreshFriendData : IExtensible
  {
    public ResRefreshFriendData() {}
    private FriendData _friendData;
    /// <summary>
    /// The nested message is written length-prefixed under key byte 0x0A. The field is a reference,
    /// so it is null until assigned or decoded.
    /// </summary>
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
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1241103)]
        eMsgID = 1241103
    }

  }
}
