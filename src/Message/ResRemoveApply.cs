/*
 * Names, by role id, the friend application that was removed, as one required string field for
 * protobuf-net. MsgID holds the message's numeric id.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A friend application was removed.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResRemoveApply")]
  [System.Serializable]
  public class ResRemoveApply : IExtensible
  {
    public ResRemoveApply() {}
    private string _applyRoleId;
    /// <summary>
    /// Written as length-prefixed UTF-8 under key byte 0x0A. applyRoleId is null until assigned or
    /// decoded.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"applyRoleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string applyRoleId
    {
        get {
            return _applyRoleId;
        }
        set {
            _applyRoleId = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net keeps fields it does not recognise here, creating the holder only when
    /// createIfMissing is true, so those fields are written back unchanged.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1241110)]
        eMsgID = 1241110
    }

  }
}
