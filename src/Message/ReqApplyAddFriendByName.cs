/*
 * Carries one required string, roleName, in tag 1, as a protobuf-net contract. Its body has the
 * same shape as ReqApplyAddFriend's, a string in tag 1, so the two differ only in their type and
 * their MsgID value.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Asks a role, named by its name, to become a friend.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ReqApplyAddFriendByName")]
  [System.Serializable]
  public class ReqApplyAddFriendByName : IExtensible
  {
    public ReqApplyAddFriendByName() {}
    private string _roleName;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string roleName
    {
        get {
            return _roleName;
        }
        set {
            _roleName = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1242103)]
        eMsgID = 1242103
    }

  }
}
