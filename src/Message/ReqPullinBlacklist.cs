/*
 * Defines a protobuf-net message holding one required role id string at tag 1, plus the MsgID
 * number for this message type.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Puts a role on the chat black list.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ReqPullinBlacklist")]
  [System.Serializable]
  public class ReqPullinBlacklist : IExtensible
  {
    public ReqPullinBlacklist() {}
    private string _roleId;
    /// <summary>
    /// The wire carries tag 1, not the property name. The name can change freely, but changing the
    /// number breaks readers built against tag 1.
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
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1142102)]
        eMsgID = 1142102
    }

  }
}
