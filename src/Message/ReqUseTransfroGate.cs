/*
 * Defines a protobuf-net message with one required int, gateEntityId, at tag 1, and the MsgID
 * number for this message type.
 */
using System;
using ProtoBuf;

namespace Message
{
	/// <summary>
	/// Asks to go through a transfer gate, named by its entity id.
	/// </summary>
	[Serializable, ProtoContract(Name="ReqUseTransfroGate")]
	public class ReqUseTransfroGate : IExtensible
	{
		private int _gateEntityId;
		/// <summary>
		/// The id is sent as a plain varint, so a gate id of 1000 takes two bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="gateEntityId", DataFormat = DataFormat.TwosComplement)]
		public int gateEntityId
		{
			get { return _gateEntityId; }
			set { _gateEntityId = value; }
		}
        [ProtoContract(Name="MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name="eMsgID", Value=101204)]
            eMsgID = 101204,
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
