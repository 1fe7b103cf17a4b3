/*
 * Names the role to open a private chat with, as one required string field for protobuf-net, with
 * the message's numeric id in MsgID.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Opens a private chat with a role.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResPrivateChat")]
  [System.Serializable]
  public class ResPrivateChat : IExtensible
  {
    public ResPrivateChat() {}
    private string _roleId;
    /// <summary>
    /// Strings go out length-prefixed as UTF-8 under key byte 0x0A (field 1, wire type 2). roleId
    /// is null until it is assigned or decoded.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string roleId
    {
        get {
            return _roleId;
        }
        set {
            _roleId = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1241112)]
        eMsgID = 1241112
    }

  }
}
