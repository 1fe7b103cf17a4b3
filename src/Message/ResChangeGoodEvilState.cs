/*
 * Defines a protobuf-net message pairing an entity id at tag 1 with an int goodEvilState at tag 2,
 * both required, plus the MsgID number.
 */
using System;
using ProtoBuf;

namespace Message
{
	/// <summary>
	/// New good/evil state of a player.
	/// </summary>
	[Serializable, ProtoContract(Name="ResChangeGoodEvilState")]
	public class ResChangeGoodEvilState : IExtensible
	{
		private int _entityId;
		[ProtoMember(1, IsRequired = true, Name="entityId", DataFormat = DataFormat.TwosComplement)]
		public int entityId
		{
			get { return _entityId; }
			set { _entityId = value; }
		}
		private int _goodEvilState;
		/// <summary>
		/// The state is a bare int with no enum bound to it here, so any int read from the wire is
		/// accepted as is.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name="goodEvilState", DataFormat = DataFormat.TwosComplement)]
		public int goodEvilState
		{
			get { return _goodEvilState; }
			set { _goodEvilState = value; }
		}
        [ProtoContract(Name="MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name="eMsgID", Value=1011111)]
            eMsgID = 1011111,
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
