/*
 * A protobuf-net contract with no fields, so its serialized body is empty unless extension data
 * was kept. Its meaning rests only on its type and on the value in the nested MsgID enum.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Asks for a list of recommended friends. It carries no fields.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ReqFriendsRecommended")]
  [System.Serializable]
  public class ReqFriendsRecommended : IExtensible
  {
    public ReqFriendsRecommended() {}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1242101)]
        eMsgID = 1242101
    }

  }
}
