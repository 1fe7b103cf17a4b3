/*
 * Declares ReqLeaveTeam, an empty protobuf-net message recognised by its type and the number in
 * its nested MsgID enum.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using global::System.Collections.Generic;

namespace Message {
	
	[global::System.Serializable, pb::ProtoContract(Name=@"ReqLeaveTeam")]
	public class ReqLeaveTeam : pb::IExtensible {
		private pb::IExtension extensionObject;
		public ReqLeaveTeam() {}
		
		/// <summary>
		/// Returns the lazily created extension store, which holds any wire fields this contract
		/// does not declare.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Serializable, pb::ProtoContract(Name=@"MsgID")]
		public enum MsgID {
			
			[pb::ProtoEnum(Name=@"eMsgID", Value=1082204)]
			eMsgID = 1082204
		}
		
	}
}

#endregion Designer generated code
