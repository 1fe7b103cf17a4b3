/*
 * Carries an entity id with a required stop position and direction, both KVector3, and MsgID
 * number 1011102.
 */
using System;
using ProtoBuf;

namespace Message
{
	[Serializable, ProtoContract(Name="ResStopMove")]
	public class ResStopMove : IExtensible
	{
		
		private int _entityId;
		[ProtoMember(1, IsRequired = true, Name="entityId", DataFormat = DataFormat.TwosComplement)]
		public int entityId
		{
			get { return _entityId; }
			set { _entityId = value; }
		}
		/// <summary>
		/// stopPos and direction share a type, so only tags 2 and 3 keep them apart. Renumbering
		/// one would swap the two values for the other side.
		/// </summary>
		private KVector3 _stopPos;
		[ProtoMember(2, IsRequired = true, Name="stopPos", DataFormat = DataFormat.Default)]
		public KVector3 stopPos
		{
			get { return _stopPos; }
			set { _stopPos = value; }
		}
		private KVector3 _direction;
		[ProtoMember(3, IsRequired = true, Name="direction", DataFormat = DataFormat.Default)]
		public KVector3 direction
		{
			get { return _direction; }
			set { _direction = value; }
		}
        [ProtoContract(Name="MsgID")]
        public enum MsgID
        {
            
            /// <summary>
            /// The value 1011102 differs from the other MsgID values here, which are 1011101 and
            /// 1011103 through 1011106, plus 1001110.
            /// </summary>
            [ProtoEnum(Name="eMsgID", Value=1011102)]
            eMsgID = 1011102,
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
