/*
 * Declares ReqCaptionTransfer, a protobuf-net message whose single payload is a required string
 * roleId in field 1. The nested MsgID enum holds its message number, and extensionObject keeps any
 * unknown fields read from the wire.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using global::System.Collections.Generic;

namespace Message {
	
	[global::System.Serializable, pb::ProtoContract(Name=@"ReqCaptionTransfer")]
	public class ReqCaptionTransfer : pb::IExtensible {
		
		private string _roleId;
        private pb::IExtension extensionObject;
        
		public ReqCaptionTransfer() {}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Serializable, pb::ProtoContract(Name=@"MsgID")]
		public enum MsgID {
			
			[pb::ProtoEnum(Name=@"eMsgID", Value=1082206)]
			eMsgID = 1082206
		}

		/// <summary>
		/// Field number 1 is the wire identity of roleId; renumbering it breaks compatibility with
		/// peers built from the same contract.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}

	}
	
}

#endregion Designer generated code
