/*
 * Carries two required fields as a protobuf-net contract: strangerRoleId, a string in tag 1, and
 * isPrivateChat, a bool in tag 2. The nested MsgID enum adds no field to the serialized body.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Adds a role to the stranger list, for example to chat in private.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ReqAddStranger")]
  [System.Serializable]
  public class ReqAddStranger : IExtensible
  {
    public ReqAddStranger() {}
    private string _strangerRoleId;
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

    /// <summary>
    /// Defaults to false, and because IsRequired is set, false is still written, so the receiver
    /// always gets an explicit value.
    /// </summary>
    private bool _isPrivateChat;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isPrivateChat", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isPrivateChat
    {
        get {
            return _isPrivateChat;
        }
        set {
            _isPrivateChat = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The extension object keeps unknown fields read from the wire so they are written back on
    /// re-encoding.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1242110)]
        eMsgID = 1242110
    }

  }
}
