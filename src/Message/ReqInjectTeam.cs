/*
 * Declares ReqInjectTeam, a protobuf-net message carrying a repeated list of int team ids in field
 * 1, with a nested MsgID enum holding its message number.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using global::System.Collections.Generic;

namespace Message {
	
	[global::System.Serializable, pb::ProtoContract(Name=@"ReqInjectTeam")]
	public class ReqInjectTeam : pb::IExtensible {

		/// <summary>
		/// The list is created once and never replaced, so callers fill it through the teamIds
		/// getter rather than assigning a new list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _teamIds = new global::System.Collections.Generic.List<int>();
		private pb::IExtension extensionObject;
                    
		public ReqInjectTeam() {}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Serializable, pb::ProtoContract(Name=@"MsgID")]
		public enum MsgID {
			
			[pb::ProtoEnum(Name=@"eMsgID", Value=1082208)]
			eMsgID = 1082208
		}

		/// <summary>
		/// TwosComplement encodes each id as a plain varint, so a negative id costs ten bytes; an
		/// empty list writes nothing for field 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"teamIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> teamIds
		{
			get { return _teamIds; }
		}
		
	}
	
}

#endregion Designer generated code
