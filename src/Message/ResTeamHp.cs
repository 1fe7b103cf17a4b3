/*
 * Declares ResTeamHp, a protobuf-net message carrying a repeated list of nested RoleHp records.
 * Each RoleHp pairs a required string roleId with two required floats, hp and currentHp, stored in
 * fixed four-byte form. The outer message and each RoleHp keep separate unknown-field stores, and
 * the nested MsgID enum holds the message number.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using global::System.Collections.Generic;

namespace Message {
	
	[global::System.Serializable, pb::ProtoContract(Name=@"ResTeamHp")]
	public class ResTeamHp : pb::IExtensible {

		/// <summary>
		/// The list is created once and never replaced, so it is filled through roleHps; an empty
		/// list encodes no field 1 at all.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RoleHp> _roleHps = new global::System.Collections.Generic.List<RoleHp>();
		private pb::IExtension extensionObject;

		public ResTeamHp() {}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
		
		[global::System.Serializable, pb::ProtoContract(Name=@"RoleHp")]
		public class RoleHp : pb::IExtensible {

			private string _roleId;
			private float _hp;
			private float _currentHp;
            private pb::IExtension extensionObject;

            public RoleHp() {}
		
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
			pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}

			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string roleId
			{
				get { return _roleId; }
				set { _roleId = value; }
			}
			/// <summary>
			/// FixedSize writes the float as its raw 32-bit value, so hp always takes four bytes
			/// and keeps full float precision.
			/// </summary>
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
			public float hp
			{
				get { return _hp; }
				set { _hp = value; }
			}
			/// <summary>
			/// currentHp is required like hp, so a value of 0 is still written.
			/// </summary>
			[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"currentHp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
			public float currentHp
			{
				get { return _currentHp; }
				set { _currentHp = value; }
			}
		}
		

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Serializable, pb::ProtoContract(Name=@"MsgID")]
		public enum MsgID {
			
			[pb::ProtoEnum(Name=@"eMsgID", Value=1081208)]
			eMsgID = 1081208
		}

		[global::ProtoBuf.ProtoMember(1, Name=@"roleHps", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<RoleHp> roleHps
		{
			get { return _roleHps; }
		}
		
	}
	
}

#endregion Designer generated code
