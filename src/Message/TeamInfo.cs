/*
 * Declares TeamInfo, a protobuf-net record with six required fields: teamId, teamNum, job, level
 * and transferLevel as varint ints, and teamName as a string. It serves as the element type of the
 * teams list in ResNearTeam and keeps unknown wire fields in extensionObject.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using global::System.Collections.Generic;

namespace Message {
	[global::System.Serializable, pb::ProtoContract(Name=@"TeamInfo")]
	public class TeamInfo : pb::IExtensible {

		private int _teamId;
		private string _teamName;
		private int _teamNum;
		private int _job;
		private int _level;
		private int _transferLevel;
		private pb::IExtension extensionObject;

		public TeamInfo () {}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
		
		/// <summary>
		/// Every field here is IsRequired, so each int is written even when it is zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int teamId
		{
			get { return _teamId; }
			set { _teamId = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"teamName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string teamName
		{
			get { return _teamName; }
			set { _teamName = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"teamNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int teamNum
		{
			get { return _teamNum; }
			set { _teamNum = value; }
		}

		/// <summary>
		/// job, level and transferLevel sit at field numbers 4 to 6 here but at 3 to 5 in
		/// ResCheckApply.Role, so copying between the two types must go through the properties, not
		/// the encoded bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int job
		{
			get { return _job; }
			set { _job = value; }
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"transferLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int transferLevel
		{
			get { return _transferLevel; }
			set { _transferLevel = value; }
		}
	}
	
}

#endregion Designer generated code
