/*
 * Declares ResTeamInfo, a protobuf-net message with a required int teamId (field 1), a repeated
 * list of TeamRole records named teams (field 2) and a required string teamName (field 3). A
 * nested MsgID enum holds its message number.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using global::System.Collections.Generic;

namespace Message {
	
	[global::System.Serializable, pb::ProtoContract(Name=@"ResTeamInfo")]
	public class ResTeamInfo : pb::IExtensible {

		/// <summary>
		/// The list named teams holds TeamRole entries, not team records. It is created once, never
		/// replaced, and filled through the teams getter.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Message.TeamRole> _teams = new global::System.Collections.Generic.List<Message.TeamRole>();
		private int _teamId;
		private string _teamName;
		private pb::IExtension extensionObject;

		public ResTeamInfo() {}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Serializable, pb::ProtoContract(Name=@"MsgID")]
		public enum MsgID {
			
			[pb::ProtoEnum(Name=@"eMsgID", Value=1081205)]
			eMsgID = 1081205
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int teamId
		{
			get { return _teamId; }
			set { _teamId = value; }
		}
		[global::ProtoBuf.ProtoMember(2, Name=@"teams", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Message.TeamRole> teams
		{
			get { return _teams; }
		}

		/// <summary>
		/// teamName is field 3; on the wire it is identified by this field number, not by where the
		/// member sits in the class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"teamName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string teamName
		{
			get { return _teamName; }
			set { _teamName = value; }
		}
	}
}

#endregion Designer generated code
