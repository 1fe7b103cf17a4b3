/*
 * Names, by blacklistId, the role taken off the black list, as a required string field for
 * protobuf-net, with the message's numeric id in MsgID.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A role was taken off the black list.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResRemoveBlacklist")]
  [System.Serializable]
  public class ResRemoveBlacklist : IExtensible
  {
    public ResRemoveBlacklist() {}
    private string _blacklistId;
    /// <summary>
    /// Key byte 0x0A, then the UTF-8 length and bytes. The field reads null until assigned or
    /// decoded. Changing the number 1 would stop messages from the other side from decoding into
    /// this field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"blacklistId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string blacklistId
    {
        get {
            return _blacklistId;
        }
        set {
            _blacklistId = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1241108)]
        eMsgID = 1241108
    }

  }
}
