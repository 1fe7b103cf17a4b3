/*
 * Defines a protobuf-net message pairing an entity id at tag 1 with an int goodEvil at tag 2, both
 * required, plus the MsgID number.
 */
using System;
using ProtoBuf;

namespace Message
{
	/// <summary>
	/// New absolute good/evil value of an entity.
	/// </summary>
	[Serializable, ProtoContract(Name="ResChangeGoodEvil")]
	public class ResChangeGoodEvil : IExtensible
	{
		private int _entityId;
		[ProtoMember(1, IsRequired = true, Name="entityId", DataFormat = DataFormat.TwosComplement)]
		public int entityId
		{
			get { return _entityId; }
			set { _entityId = value; }
		}
		private int _goodEvil;
		/// <summary>
		/// Both ints are plain varints, so a negative goodEvil such as -50 takes ten bytes, while
		/// 50 takes one.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name="goodEvil", DataFormat = DataFormat.TwosComplement)]
		public int goodEvil
		{
			get { return _goodEvil; }
			set { _goodEvil = value; }
		}
        [ProtoContract(Name="MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name="eMsgID", Value=1011112)]
            eMsgID = 1011112,
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
