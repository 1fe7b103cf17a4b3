/*
 * Tells which entity picked up an item, as one required int field, with the message's numeric id
 * in MsgID. Fields this contract does not know are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
	/// <summary>
	/// An entity picked up an item.
	/// </summary>
	[Serializable, ProtoContract(Name="ResPickupItem")]
	public class ResPickupItem : IExtensible
	{
		private int _entityId;
		/// <summary>
		/// Written as field 1 in varint form, so entityId 300 is the bytes 0x08, 0xAC, 0x02.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="entityId", DataFormat = DataFormat.TwosComplement)]
		public int entityId
		{
			get { return _entityId; }
			set { _entityId = value; }
		}
        [ProtoContract(Name="MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name="eMsgID", Value=1011109)]
            eMsgID = 1011109,
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
