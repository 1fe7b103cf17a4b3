/*
 * Delivers a list of KChatData entries as repeated field 1, which protobuf-net reads and writes.
 * MsgID gives the message's numeric id, and unknown fields survive in the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Chat entries kept for the role while it was offline.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResReceiveOfflineData")]
  [System.Serializable]
  public class ResReceiveOfflineData : IExtensible
  {
    public ResReceiveOfflineData() {}
    /// <summary>
    /// Never null and never replaced. Decoding adds each KChatData to this list in wire order, and
    /// an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<KChatData> _dataList = new global::System.Collections.Generic.List<KChatData>();
    [global::ProtoBuf.ProtoMember(1, Name = @"dataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<KChatData> dataList
    {
        get {
            return _dataList;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1141104)]
        eMsgID = 1141104
    }

  }
}
