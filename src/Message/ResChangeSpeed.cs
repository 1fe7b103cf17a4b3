/*
 * Defines a protobuf-net message pairing an entity id at tag 1 with a required float speed at tag
 * 2, plus the MsgID number.
 */
using System;
using ProtoBuf;

namespace Message
{
	/// <summary>
	/// New movement speed of an entity.
	/// </summary>
	[Serializable, ProtoContract(Name="ResChangeSpeed")]
	public class ResChangeSpeed : IExtensible
	{
		private int _entityId;
		[ProtoMember(1, IsRequired = true, Name="entityId", DataFormat = DataFormat.TwosComplement)]
		public int entityId
		{
			get { return _entityId; }
			set { _entityId = value; }
		}
		private float _speed;
		/// <summary>
		/// FixedSize writes the float as four raw bytes, so 0.5 and 1000.0 cost the same, and the
		/// value keeps single precision.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name="speed", DataFormat = DataFormat.FixedSize)]
		public float speed
		{
			get { return _speed; }
			set { _speed = value; }
		}
        [ProtoContract(Name="MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name="eMsgID", Value=1011108)]
            eMsgID = 1011108,
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
