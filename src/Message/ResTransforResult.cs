/*
 * Reports, for one entity, whether using a transfer gate succeeded. It does this with an int field
 * and a bool field for protobuf-net, with the message's numeric id in MsgID.
 */
using System;
using ProtoBuf;

namespace Message
{
	/// <summary>
	/// Result of using a transfer gate.
	/// </summary>
	[Serializable, ProtoContract(Name="ResTransforResult")]
	public class ResTransforResult : IExtensible
	{
		private int _entityId;
		[ProtoMember(1, IsRequired = true, Name="entityId", DataFormat = DataFormat.TwosComplement)]
		public int entityId
		{
			get { return _entityId; }
			set { _entityId = value; }
		}
		private bool _transforResult;
		/// <summary>
		/// A bool goes out as a varint under key byte 0x10, 1 for true and 0 for false. IsRequired
		/// keeps false on the wire too.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name="transforResult", DataFormat = DataFormat.Default)]
		public bool transforResult
		{
			get { return _transforResult; }
			set { _transforResult = value; }
		}
        [ProtoContract(Name="MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name="eMsgID", Value=1011107)]
            eMsgID = 1011107,
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
