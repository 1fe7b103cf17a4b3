/*
 * Defines a response whose single payload is an entity id, sent as a required tag-1 varint, with
 * MsgID 1031106. Unknown fields are retained through the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  [global::ProtoBuf.ProtoContract(Name = @"ResRevive")]
  [System.Serializable]
  public class ResRevive : IExtensible
  {
    public ResRevive() {}
    private int _entityId;
		/// <summary>
		/// Required, so an id of 0 still appears on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int entityId
		{
			get { return _entityId; }
			set { _entityId = value; }
		}
  
    private global::ProtoBuf.IExtension extensionObject;
	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1031106)]
      eMsgID = 1031106
    }
  
  }
  
}
