/*
 * Describes the ReqAgree message for protobuf-net. It holds a string roleId in field 1 and a bool
 * agree in field 2, both marked required, plus a nested MsgID enum carrying this message's number.
 * Fields read from the wire that this contract does not declare are kept in extensionObject
 * instead of being dropped.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using global::System.Collections.Generic;

namespace Message {
	
	[global::System.Serializable, pb::ProtoContract(Name=@"ReqAgree")]
    public class ReqAgree : pb::IExtensible {
		
		private string _roleId;
		private bool _agree;
		private pb::IExtension extensionObject;

		public ReqAgree () {}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Serializable, pb::ProtoContract(Name=@"MsgID")]
		public enum MsgID {
			
			[pb::ProtoEnum(Name=@"eMsgID", Value=1082210)]
			eMsgID = 1082210
        }

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		/// <summary>
		/// IsRequired makes protobuf-net write this field even when it is false, so a refusal is
		/// still encoded explicitly.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"agree", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool agree
		{
			get { return _agree; }
			set { _agree = value; }
		}
	}
	
}

#endregion Designer generated code
