/*
 * Defines a protobuf-net message with four repeated FriendData lists at tags 1 to 4, plus the
 * MsgID number. Each list is created with the instance and exposed only through a getter, so
 * reading fills those same lists. An empty list writes nothing.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The role's four lists: friends, strangers, black list and applications.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResFriendList")]
  [System.Serializable]
  public class ResFriendList : IExtensible
  {
    public ResFriendList() {}
    /// <summary>
    /// Deserializing appends here. Merging a second message into the same instance adds its entries
    /// after the existing ones instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FriendData> _friendList = new global::System.Collections.Generic.List<FriendData>();
    [global::ProtoBuf.ProtoMember(1, Name = @"friendList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FriendData> friendList
    {
        get {
            return _friendList;
        }
    }

    private readonly global::System.Collections.Generic.List<FriendData> _strangerList = new global::System.Collections.Generic.List<FriendData>();
    [global::ProtoBuf.ProtoMember(2, Name = @"strangerList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FriendData> strangerList
    {
        get {
            return _strangerList;
        }
    }

    /// <summary>
    /// Each list has its own tag, and an entry's list is known only from that tag, so a FriendData
    /// under tag 3 lands here.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FriendData> _blackList = new global::System.Collections.Generic.List<FriendData>();
    [global::ProtoBuf.ProtoMember(3, Name = @"blackList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FriendData> blackList
    {
        get {
            return _blackList;
        }
    }

    private readonly global::System.Collections.Generic.List<FriendData> _applyList = new global::System.Collections.Generic.List<FriendData>();
    /// <summary>
    /// Entries of different lists may interleave on the wire. The reader sorts them by tag, and the
    /// order within each list is kept.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name = @"applyList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FriendData> applyList
    {
        get {
            return _applyList;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1241101)]
        eMsgID = 1241101
    }

  }
}
