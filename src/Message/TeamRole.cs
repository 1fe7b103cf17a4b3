#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using global::System.Collections.Generic;

namespace Message {
	
	/// <summary>
	/// One member of a party, as ResTeamInfo lists them: id, name, job and levels.
	/// </summary>
	[global::System.Serializable, pb::ProtoContract(Name=@"TeamRole")]
	public class TeamRole : pb::IExtensible {

		private string _roleId;
		private string _name;
		private int _job;
		private int _level;
		private int _transferLevel;
		private pb::IExtension extensionObject;

		public TeamRole() {}
		
		/// <summary>
		/// EditorBrowsable Never hides this explicit interface member from code completion.
		/// protobuf-net still reaches it through IExtensible.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
		
		/// <summary>
		/// roleId and name are length-prefixed strings under key bytes 0x0A and 0x12. Both stay
		/// null until assigned or decoded.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// job, level and transferLevel are varints under key bytes 0x18, 0x20 and 0x28, and all
		/// three are written even when they are 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int job
		{
			get { return _job; }
			set { _job = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"transferLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int transferLevel
		{
			get { return _transferLevel; }
			set { _transferLevel = value; }
		}
		
	}
	
}

#endregion Designer generated code
