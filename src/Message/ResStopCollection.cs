/*
 * An empty message that protobuf-net writes as zero bytes, so it carries nothing but its type,
 * whose numeric id is in MsgID. Any fields the other side sends are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The role's collecting stopped. It carries no fields.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResStopCollection")]
  [System.Serializable]
  public class ResStopCollection : IExtensible
  {
    public ResStopCollection() {}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1161102)]
        eMsgID = 1161102
    }

  }
}
