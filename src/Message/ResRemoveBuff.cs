/*
 * Defines a response naming a buff id and an entity id, both required varints under tags 1 and 2,
 * written even when zero. It carries no time field, unlike ResAddBuff, and its MsgID value is
 * 1041102. Unknown fields pass through the extension object.
 */
using System;
using ProtoBuf;
namespace Message
{
  [global::ProtoBuf.ProtoContract(Name = @"ResRemoveBuff")]
  [System.Serializable]
  public class ResRemoveBuff : IExtensible
  {
    public ResRemoveBuff() {}
    
    private int _buffID;
		/// <summary>
		/// Tag numbers 1 and 2 match ResAddBuff's buffID and entityID, but the two are separate
		/// message types with their own ids.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"buffID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int buffID
		{
			get { return _buffID; }
			set { _buffID = value; }
		}
    private int _entityID;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"entityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int entityID
		{
			get { return _entityID; }
			set { _entityID = value; }
		}
  
    private global::ProtoBuf.IExtension extensionObject;
	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1041102)]
      eMsgID = 1041102
    }
  
  }
}
