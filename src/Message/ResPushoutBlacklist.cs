using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A role was taken off the chat black list. It carries no fields.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResPushoutBlacklist")]
  [System.Serializable]
  public class ResPushoutBlacklist : IExtensible
  {
    public ResPushoutBlacklist() {}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1141103)]
        eMsgID = 1141103
    }

  }
}
