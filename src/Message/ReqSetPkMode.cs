/*
 * Defines a request carrying one integer mode id as a tag-1 protobuf varint, plus its MsgID
 * constant 1032105. Unknown fields are kept through the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  [global::ProtoBuf.ProtoContract(Name = @"ReqSetPkMode")]
  [System.Serializable]
  public class ReqSetPkMode : IExtensible
  {
    public ReqSetPkMode() {}
    private int _modeId;
		/// <summary>
		/// Required, so mode 0 is written explicitly rather than left out.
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
      
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1032105)]
      eMsgID = 1032105
    }
  
  }
  
}
