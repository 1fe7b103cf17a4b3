/*
 * Defines a protobuf-net message holding one required string, friendRoleId, at tag 1, plus the
 * MsgID number. The casing differs from friendRoleID in the black-list removal message, and the
 * Name attribute fixes the contract name exactly as written.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Removes a role from the stranger list.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ReqRemoveStranger")]
  [System.Serializable]
  public class ReqRemoveStranger : IExtensible
  {
    public ReqRemoveStranger() {}
    private string _friendRoleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"friendRoleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string friendRoleId
    {
        get {
            return _friendRoleId;
        }
        set {
            _friendRoleId = value;
        }
    }

    /// <summary>
    /// Holds undeclared wire fields so they survive a read and rewrite.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1242105)]
        eMsgID = 1242105
    }

  }
}
