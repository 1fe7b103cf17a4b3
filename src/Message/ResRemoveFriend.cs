/*
 * Names, by roleID, the friend who was removed, as one required string field for protobuf-net.
 * MsgID gives the message's numeric id.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A friend was removed.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResRemoveFriend")]
  [System.Serializable]
  public class ResRemoveFriend : IExtensible
  {
    public ResRemoveFriend() {}
    private string _roleID;
    /// <summary>
    /// protobuf-net matches this field by its number 1, not by its name. Renaming the property
    /// keeps the wire format, but renumbering it breaks the format.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"roleID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string roleID
    {
        get {
            return _roleID;
        }
        set {
            _roleID = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1241105)]
        eMsgID = 1241105
    }

  }
}
