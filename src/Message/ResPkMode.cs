/*
 * Defines a response returning one mode id as a required tag-1 varint, with MsgID 1032106. Its
 * layout matches ReqSetPkMode exactly, and only the message id separates the two.
 */
using System;
using ProtoBuf;

namespace Message
{
  [global::ProtoBuf.ProtoContract(Name = @"ResPkMode")]
  [System.Serializable]
  public class ResPkMode : IExtensible
  {
    public ResPkMode() {}
    private int _modeId;
		/// <summary>
		/// Required, so mode 0 is written explicitly.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"modeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int modeId
		{
			get { return _modeId; }
			set { _modeId = value; }
		}
  
    private global::ProtoBuf.IExtension extensionObject;
	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1032106)]
      eMsgID = 1032106
    }
  
  }
  
}
