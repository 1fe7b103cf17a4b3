/*
 * Declares ResInjectTeam, a protobuf-net message with no fields; its type and the MsgID number in
 * the nested enum make up its whole content.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using global::System.Collections.Generic;

namespace Message {
	
	[global::System.Serializable, pb::ProtoContract(Name=@"ResInjectTeam")]
	public class ResInjectTeam : pb::IExtensible {
		private pb::IExtension extensionObject;
        public ResInjectTeam() {}
		
		/// <summary>
		/// Lazily creates the store for unknown wire fields when createIfMissing is true.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Serializable, pb::ProtoContract(Name=@"MsgID")]
		public enum MsgID {
			
			[pb::ProtoEnum(Name=@"eMsgID", Value=1081209)]
			eMsgID = 1081209
		}
		
	}
	
}

#endregion Designer generated code
