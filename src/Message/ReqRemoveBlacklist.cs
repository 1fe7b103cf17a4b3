/*
 * Defines a protobuf-net message carrying one required string, friendRoleID, at tag 1, with MsgID
 * giving this message type's number.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Removes a role from the black list.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ReqRemoveBlacklist")]
  [System.Serializable]
  public class ReqRemoveBlacklist : IExtensible
  {
    public ReqRemoveBlacklist() {}
    private string _friendRoleID;
    /// <summary>
    /// The string is written length-prefixed. A six-character ASCII id becomes one tag byte, one
    /// length byte and six data bytes, eight bytes in all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"friendRoleID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string friendRoleID
    {
        get {
            return _friendRoleID;
        }
        set {
            _friendRoleID = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1242106)]
        eMsgID = 1242106
    }

  }
}
