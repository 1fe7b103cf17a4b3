/*
 * Declares ReqOpenAutoAgree, a protobuf-net message with one required bool open in field 1 and a
 * nested MsgID enum holding its message number.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using global::System.Collections.Generic;

namespace Message {
	
	[global::System.Serializable, pb::ProtoContract(Name=@"ReqOpenAutoAgree")]
    public class ReqOpenAutoAgree : pb::IExtensible {
		
		private bool _open;
		private pb::IExtension extensionObject;
		public ReqOpenAutoAgree() {}
		
		/// <summary>
		/// Lazily allocates the store for unknown wire fields.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Serializable, pb::ProtoContract(Name=@"MsgID")]
		public enum MsgID {
			
			[pb::ProtoEnum(Name=@"eMsgID", Value=1082211)]
			eMsgID = 1082211
		}

		/// <summary>
		/// Because open is required, it is written even when false, so switching the setting off is
		/// still sent as an explicit field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"open", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool open
		{
			get { return _open; }
			set { _open = value; }
		}
	}
	
}

#endregion Designer generated code
