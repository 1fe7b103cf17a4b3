/*
 * Defines a protobuf-net message with one required int, petEntityId, at tag 1, and the MsgID
 * number for this message type.
 */
using System;
using ProtoBuf;

namespace Message
{
	/// <summary>
	/// Entity id of the role's current pet.
	/// </summary>
	[Serializable, ProtoContract(Name="ResChangePetEntityId")]
	public class ResChangePetEntityId : IExtensible
	{
		private int _petEntityId;
		/// <summary>
		/// The message carries only this one id, with no separate entityId field.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="petEntityId", DataFormat = DataFormat.TwosComplement)]
		public int petEntityId
		{
			get { return _petEntityId; }
			set { _petEntityId = value; }
		}
        [ProtoContract(Name="MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name="eMsgID", Value=1011115)]
            eMsgID = 1011115,
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
