/*
 * Defines a protobuf-net message pairing an entity id at tag 1 with a required bool, Sign, at tag
 * 2, plus the MsgID number.
 */
using System;
using ProtoBuf;

namespace Message
{
	/// <summary>
	/// Turns a player's attack-punishment sign on or off.
	/// </summary>
	[Serializable, ProtoContract(Name="ResChangeAttackPunishment")]
	public class ResChangeAttackPunishment : IExtensible
	{
		private int _entityId;
		[ProtoMember(1, IsRequired = true, Name="entityId", DataFormat = DataFormat.TwosComplement)]
		public int entityId
		{
			get { return _entityId; }
			set { _entityId = value; }
		}
		private bool _Sign;
		/// <summary>
		/// The bool goes out as a one-byte varint, 1 or 0. Because the field is required, false is
		/// written rather than left out.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name="Sign", DataFormat = DataFormat.Default)]
		public bool Sign
		{
			get { return _Sign; }
			set { _Sign = value; }
		}
        [ProtoContract(Name="MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name="eMsgID", Value=1011113)]
            eMsgID = 1011113,
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
