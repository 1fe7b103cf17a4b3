/*
 * Carries a single required string, roleId, in tag 1, as a protobuf-net contract. The nested MsgID
 * enum holds this request's id and adds no field to the serialized body.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Puts a role on the black list.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ReqAddBlacklist")]
  [System.Serializable]
  public class ReqAddBlacklist : IExtensible
  {
    public ReqAddBlacklist() {}
    private string _roleId;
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

    /// <summary>
    /// Each request type here declares its own MsgID, and their eMsgID values all differ.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1242107)]
        eMsgID = 1242107
    }

  }
}
