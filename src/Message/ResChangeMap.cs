/*
 * Declares ResChangeMap, a protobuf-net message with three required ints, entityId, mapId and
 * lineId, in fields 1 to 3. It also has a nested MsgID enum with its message number. Unknown wire
 * fields are kept in extensionObject.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using global::System.Collections.Generic;

namespace Message {
	
	[global::System.Serializable, pb::ProtoContract(Name=@"ResChangeMap")]
	public class ResChangeMap : pb::IExtensible {

		private int _entityId;
		private int _mapId;
		private int _lineId;
        private pb::IExtension extensionObject;

		public ResChangeMap() {}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}

		/// <summary>
		/// All three ints use TwosComplement, a plain varint. Values 0 to 127 take one byte and
		/// values up to 16383 take two, while a negative value takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int entityId
		{
			get { return _entityId; }
			set { _entityId = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mapId
		{
			get { return _mapId; }
			set { _mapId = value; }
		}
        /// <summary>
        /// Because lineId is required, a value of 0 is still written rather than omitted as a
        /// default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"lineId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int lineId
		{
			get { return _lineId; }
			set { _lineId = value; }
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Serializable, pb::ProtoContract(Name=@"MsgID")]
		public enum MsgID {
			
			[pb::ProtoEnum(Name=@"eMsgID", Value=1081209)]
			eMsgID = 1081209
		}
	}
	
}

#endregion Designer generated code
