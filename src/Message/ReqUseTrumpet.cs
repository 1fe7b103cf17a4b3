using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Asks to use a trumpet before a marquee message is sent. It carries no fields.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ReqUseTrumpet")]
  [System.Serializable]
  public class ReqUseTrumpet : IExtensible
  {
    public ReqUseTrumpet() {}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1142110)]
        eMsgID = 1142110
    }

  }
}
