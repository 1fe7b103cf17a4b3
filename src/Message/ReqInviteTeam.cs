/*
 * Describes a protobuf-net message whose single field, tag 1, is a repeated list of role id
 * strings. The nested MsgID enum carries the number for this message type, and the extension
 * object keeps fields this contract does not declare.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using global::System.Collections.Generic;

namespace Message {
	
	/// <summary>
	/// Invites roles into the party.
	/// </summary>
	[global::System.Serializable, pb::ProtoContract(Name=@"ReqInviteTeam")]
	public class ReqInviteTeam : pb::IExtensible {

		/// <summary>
		/// Only a getter exposes the list, so the serializer fills this same instance, appending
		/// one entry per tag-1 item. An empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<string> _roleIds = new global::System.Collections.Generic.List<string>();
		private pb::IExtension extensionObject;

		public ReqInviteTeam() {}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Serializable, pb::ProtoContract(Name=@"MsgID")]
		public enum MsgID {
			
			[pb::ProtoEnum(Name=@"eMsgID", Value=1082213)]
			eMsgID = 1082213
		}

		[global::ProtoBuf.ProtoMember(1, Name=@"roleIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> roleIds
		{
			get { return _roleIds; }
		}
		
	}
	
}

#endregion Designer generated code
