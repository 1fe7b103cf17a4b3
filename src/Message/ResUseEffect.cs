/*
 * Defines a response naming an attacker, an effect id and a defender as required varints under
 * tags 1 to 3, followed by two optional floats and an optional int flag. The optional fields use
 * default 0 and are omitted when they equal it, so on read an absent field and an explicit zero
 * are the same. The floats use FixedSize encoding, 4 bytes each when present. The MsgID value is
 * 1031102.
 */
using System;
using ProtoBuf;

namespace Message
{
  [global::ProtoBuf.ProtoContract(Name = @"ResUseEffect")]
  [System.Serializable]
  public class ResUseEffect : IExtensible
  {
    public ResUseEffect() {}
    private int _attackerId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"attackerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int attackerId
		{
			get { return _attackerId; }
			set { _attackerId = value; }
		}
    private int _effectId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"effectId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int effectId
		{
			get { return _effectId; }
			set { _effectId = value; }
		}
    private int _defender;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"defender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int defender
		{
			get { return _defender; }
			set { _defender = value; }
		}
    private float _deltaHP;
		/// <summary>
		/// Optional with default 0f: a deltaHP of 0 is not written, and a missing tag 4 reads back
		/// as 0. Negative values cost the same 4 bytes as positive ones under FixedSize.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"deltaHP", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float deltaHP
		{
			get { return _deltaHP; }
			set { _deltaHP = value; }
		}
    private float _orgHP;
		/// <summary>
		/// Same omission rule as deltaHP: an orgHP of exactly 0f is left out, and readers can't
		/// tell that apart from an unsent value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"orgHP", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float orgHP
		{
			get { return _orgHP; }
			set { _orgHP = value; }
		}
    private int _flag;
		/// <summary>
		/// Zero is the default and is omitted; the meaning of individual bits or values isn't
		/// defined by this class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int flag
		{
			get { return _flag; }
			set { _flag = value; }
		}
  
    private global::ProtoBuf.IExtension extensionObject;
	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1031102)]
      eMsgID = 1031102
    }
  
  }
  
}
