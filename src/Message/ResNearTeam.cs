/*
 * Declares ResNearTeam, a protobuf-net message with a repeated field 1 of TeamInfo records, each
 * encoded as a nested message. A nested MsgID enum holds its message number.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using global::System.Collections.Generic;

namespace Message {
	
	[global::System.Serializable, pb::ProtoContract(Name=@"ResNearTeam")]
	public class ResNearTeam : pb::IExtensible {

		/// <summary>
		/// The list is readonly and never reassigned: readers and deserialization add to it through
		/// the teams getter, and an empty list sends no entries.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Message.TeamInfo> _teams = new global::System.Collections.Generic.List<Message.TeamInfo>();
		private pb::IExtension extensionObject;

		public ResNearTeam() {}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Serializable, pb::ProtoContract(Name=@"MsgID")]
		public enum MsgID {
			
			[pb::ProtoEnum(Name=@"eMsgID", Value=1081206)]
			eMsgID = 1081206
		}

		[global::ProtoBuf.ProtoMember(1, Name=@"teams", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Message.TeamInfo> teams
		{
			get { return _teams; }
		}
		
	}
	
}

#endregion Designer generated code
