/*
 * Declares ResLeaveTeam, a field-less protobuf-net message recognised by its type and the number
 * held in its nested MsgID enum.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using global::System.Collections.Generic;

namespace Message {
	
	[global::System.Serializable, pb::ProtoContract(Name=@"ResLeaveTeam")]
	public class ResLeaveTeam : pb::IExtensible {
		private pb::IExtension extensionObject;
		public ResLeaveTeam() {}
		
		/// <summary>
		/// Returns the unknown-field store, allocating it only on request so an empty message
		/// carries none.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Serializable, pb::ProtoContract(Name=@"MsgID")]
		public enum MsgID {
			
			[pb::ProtoEnum(Name=@"eMsgID", Value=1081203)]
			eMsgID = 1081203
		}
		
	}
}

#endregion Designer generated code
