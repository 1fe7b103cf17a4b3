/*
 * Defines a protobuf-net message that carries one required token string, with a nested enum that
 * gives it the ID 1002205.
 */
using System;
using ProtoBuf;

namespace Message
{
  [Serializable, ProtoContract(Name = @"ReqReconnect")]
  public class ReqReconnect : IExtensible
  {
    public ReqReconnect() {}

    private string _token;
    [ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {

      [ProtoEnum(Name = @"eMsgID", Value = 1002205)]
      eMsgID = 1002205
    }

    /// <summary>
    /// Holds fields that no member maps, so they survive a round trip;
    /// Extensible.GetExtensionObject creates it only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
