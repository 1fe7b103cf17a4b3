/*
 * Declares ReqKickTeam, a protobuf-net message whose only field is the required string roleId
 * (field 1); the nested MsgID enum carries its message number.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using global::System.Collections.Generic;

namespace Message {
	
	[global::System.Serializable, pb::ProtoContract(Name=@"ReqKickTeam")]
	public class ReqKickTeam : pb::IExtensible {
		
		private string _roleId;
        private pb::IExtension extensionObject;

		public ReqKickTeam () {}
		
		/// <summary>
		/// Creates the unknown-field store only on demand, so fields not declared here are
		/// preserved across a read and rewrite.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
        
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Serializable, pb::ProtoContract(Name=@"MsgID")]
		public enum MsgID {
			
			[pb::ProtoEnum(Name=@"eMsgID", Value=1082205)]
			eMsgID = 1082205
		}

		/// <summary>
		/// roleId travels as a length-prefixed UTF-8 string.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}

	}
	
}

#endregion Designer generated code
