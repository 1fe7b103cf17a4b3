/*
 * Declares ReqCloseTeam, a protobuf-net message with no data fields; its meaning comes from its
 * type and the MsgID value in the nested enum.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using global::System.Collections.Generic;

namespace Message {
	
	[global::System.Serializable, pb::ProtoContract(Name=@"ReqCloseTeam")]
	public class ReqCloseTeam : pb::IExtensible {
		private pb::IExtension extensionObject;
        public ReqCloseTeam() {}
		
		/// <summary>
		/// Lazily allocates the unknown-field store through Extensible.GetExtensionObject; with
		/// createIfMissing false it may return null.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Serializable, pb::ProtoContract(Name=@"MsgID")]
		public enum MsgID {
			
			[pb::ProtoEnum(Name=@"eMsgID", Value=1082216)]
			eMsgID = 1082216
		}
		
	}
	
}

#endregion Designer generated code
