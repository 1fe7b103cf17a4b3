/*
 * Names the role put on the black list, as one required string field for protobuf-net. MsgID holds
 * the message's numeric id.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A role was put on the chat black list.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResPullinBlacklist")]
  [System.Serializable]
  public class ResPullinBlacklist : IExtensible
  {
    public ResPullinBlacklist() {}
    private string _roleID;
    /// <summary>
    /// Written as length-prefixed UTF-8 under key byte 0x0A, so a three-character ASCII id is 0x0A,
    /// 0x03 and the three bytes. roleID stays null until assigned.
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
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1141102)]
        eMsgID = 1141102
    }

  }
}
