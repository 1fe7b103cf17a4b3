/*
 * Defines a protobuf-net message that wraps one required KChatData value at tag 1, with MsgID
 * holding this message type's number.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Sends one chat entry.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ReqSendData")]
  [System.Serializable]
  public class ReqSendData : IExtensible
  {
    public ReqSendData() {}
    private KChatData _data;
    /// <summary>
    /// KChatData is written as a nested, length-prefixed message under tag 1, so its own fields are
    /// encoded inside that block.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public KChatData data
    {
        get {
            return _data;
        }
        set {
            _data = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1142101)]
        eMsgID = 1142101
    }

  }
}
