/*
 * Holds the recommended FriendData entries that protobuf-net reads from and writes to repeated
 * field 1. The message's numeric id is in the nested MsgID enum.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Recommended friends.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResFriendsRecommended")]
  [System.Serializable]
  public class ResFriendsRecommended : IExtensible
  {
    public ResFriendsRecommended() {}
    /// <summary>
    /// Created once and never replaced, so recommends is never null. protobuf-net adds decoded
    /// entries to this get-only list, and an empty list writes no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FriendData> _recommends = new global::System.Collections.Generic.List<FriendData>();
    [global::ProtoBuf.ProtoMember(1, Name = @"recommends", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FriendData> recommends
    {
        get {
            return _recommends;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1241102)]
        eMsgID = 1241102
    }

  }
}
