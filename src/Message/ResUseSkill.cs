/*
 * Defines a response carrying a skill id string, two required ints, and a direction and a position
 * as KVector3 sub-messages. Every field is required and tagged 1 to 5, with dir and pos each
 * written length-prefixed and holding three fixed 4-byte floats. The MsgID value is 1031101, and
 * unknown fields survive in the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  [global::ProtoBuf.ProtoContract(Name = @"ResUseSkill")]
  [System.Serializable]
  public class ResUseSkill : IExtensible
  {
    public ResUseSkill() {}
    private string _skillID;
		/// <summary>
		/// Same skill id shape as ReqDart's skillId: a length-prefixed UTF-8 string under tag 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"skillID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string skillID
		{
			get { return _skillID; }
			set { _skillID = value; }
		}
    private int _referTarget;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"referTarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int referTarget
		{
			get { return _referTarget; }
			set { _referTarget = value; }
		}
    private int _attackerId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"attackerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int attackerId
		{
			get { return _attackerId; }
			set { _attackerId = value; }
		}
    private KVector3 _dir;
		/// <summary>
		/// A nested KVector3 whose own x, y and z tags 1 to 3 sit inside this field's length
		/// prefix, so they don't clash with this message's tags.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"dir", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public KVector3 dir
		{
			get { return _dir; }
			set { _dir = value; }
		}
    private KVector3 _pos;
		/// <summary>
		/// Required like dir; both must be set to a KVector3 instance before sending, because the
		/// field holds a reference and starts out null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public KVector3 pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
  
    private global::ProtoBuf.IExtension extensionObject;
	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1031101)]
      eMsgID = 1031101
    }
  
  }
  
}
