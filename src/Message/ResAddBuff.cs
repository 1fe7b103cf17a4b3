/*
 * Defines a response carrying three required integers, a buff id, an entity id and a time value,
 * encoded by protobuf-net as varints under tags 1 to 3. Because all three are required, each is
 * written even when it is zero. The nested MsgID holds 1041101, and unknown fields survive in the
 * extension object.
 */
using System;
using ProtoBuf;
namespace Message
{
  [global::ProtoBuf.ProtoContract(Name = @"ResAddBuff")]
  [System.Serializable]
  public class ResAddBuff : IExtensible
  {
    public ResAddBuff() {}
    private int _buffID;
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
    private int _time;
		/// <summary>
		/// The unit of time isn't fixed by this class; it is stored and sent as a raw int.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
  
    private global::ProtoBuf.IExtension extensionObject;
	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1041101)]
      eMsgID = 1041101
    }
  
  }
  
}
