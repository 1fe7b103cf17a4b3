/*
 * Names the role removed from the stranger list, as one required string field for protobuf-net,
 * with the message's numeric id in MsgID.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A role was removed from the stranger list.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResRemoveStranger")]
  [System.Serializable]
  public class ResRemoveStranger : IExtensible
  {
    public ResRemoveStranger() {}
    private string _strangerRoleId;
    /// <summary>
    /// Written as length-prefixed UTF-8 under key byte 0x0A. strangerRoleId stays null until
    /// assigned or decoded.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"strangerRoleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string strangerRoleId
    {
        get {
            return _strangerRoleId;
        }
        set {
            _strangerRoleId = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The enum is a proto contract too. eMsgID is its only member, and its value is the id kept
    /// for this message type.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1241111)]
        eMsgID = 1241111
    }

  }
}
