/*
 * Defines a response pairing an entity id, sent as a tag-1 varint, with a free-form string
 * parameter under tag 2. Both fields are required, and the class never parses the string's
 * content. The MsgID value is 1011121.
 */
using System;
using ProtoBuf;
namespace Message
{
  [global::ProtoBuf.ProtoContract(Name = @"ResBroadcastDart")]
  [System.Serializable]
  public class ResBroadcastDart : IExtensible
  {
    public ResBroadcastDart() {}
    private int _entityId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int entityId
		{
			get { return _entityId; }
			set { _entityId = value; }
		}
    private string _dartParam;
		/// <summary>
		/// Default format for a string means length-prefixed UTF-8, so its byte length, not its
		/// character count, sets the size on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"dartParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string dartParam
		{
			get { return _dartParam; }
			set { _dartParam = value; }
		}
  
    private global::ProtoBuf.IExtension extensionObject;
	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1011121)]
      eMsgID = 1011121
    }
  
  }
  
}
