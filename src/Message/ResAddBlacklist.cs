/*
 * Defines a protobuf-net message holding one required FriendData, friendData, at tag 1, and the
 * MsgID number for this message type.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A role was put on the black list.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResAddBlacklist")]
  [System.Serializable]
  public class ResAddBlacklist : IExtensible
  {
    public ResAddBlacklist() {}
    private FriendData _friendData;
    /// <summary>
    /// The nested FriendData is encoded as a length-prefixed block under tag 1. Its field layout is
    /// governed by FriendData's own contract.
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
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1242109)]
        eMsgID = 1242109
    }

  }
}
