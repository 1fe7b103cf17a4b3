/*
 * Declares ResCheckApply, a protobuf-net message holding a repeated list of nested Role records in
 * field 1. Each Role carries roleId and name as required strings and job, level and transferLevel
 * as required ints, in fields 1 to 5. The outer message and every Role each keep their own
 * extensionObject for unknown wire fields, and the nested MsgID enum holds the message number.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using global::System.Collections.Generic;

namespace Message {
	
	[global::System.Serializable, pb::ProtoContract(Name=@"ResCheckApply")]
	public class ResCheckApply : pb::IExtensible {

		/// <summary>
		/// The list is created once and is read-only, so deserialization and callers add to this
		/// same list through the roles getter; an empty list writes no field 1.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Role> _roles = new global::System.Collections.Generic.List<Role>();
		private pb::IExtension extensionObject;

		public ResCheckApply() {}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
		
		/// <summary>
		/// Each entry of roles is encoded as a length-delimited sub-message holding one Role.
		/// </summary>
		[global::System.Serializable, pb::ProtoContract(Name=@"Role")]
		public class Role : pb::IExtensible {

			private string _roleId;
			private string _name;
			private int _job;
			private int _level;
			private int _transferLevel;
            private pb::IExtension extensionObject;
            public Role() {}
		
			/// <summary>
			/// Each Role has its own extension store, created on demand and separate from the outer
			/// message's store.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
			pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
			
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
            /// <summary>
            /// The int fields use TwosComplement varints. Field numbers 1 to 5 inside Role are
            /// independent of the outer message's field 1.
            /// </summary>
            [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"transferLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int transferLevel
			{
				get { return _transferLevel; }
				set { _transferLevel = value; }
			}
		}
		

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Serializable, pb::ProtoContract(Name=@"MsgID")]
		public enum MsgID {
			
			[pb::ProtoEnum(Name=@"eMsgID", Value=1081207)]
			eMsgID = 1081207
		}

		[global::ProtoBuf.ProtoMember(1, Name=@"roles", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Role> roles
		{
			get { return _roles; }
		}
		
	}
	
}

#endregion Designer generated code
