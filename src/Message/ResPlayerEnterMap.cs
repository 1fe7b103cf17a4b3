/*
 * Carries a map id, an entity id, a line id and two required KVector3 values for position and
 * direction, with MsgID number 1011105.
 */
using System;
using ProtoBuf;

namespace Message
{
	[Serializable, ProtoContract(Name="ResPlayerEnterMap")]
	public class ResPlayerEnterMap : IExtensible
	{
		
		private int _mapId;
		[ProtoMember(1, IsRequired = true, Name="mapId", DataFormat = DataFormat.TwosComplement)]
		public int mapId
		{
			get { return _mapId; }
			set { _mapId = value; }
		}
		/// <summary>
		/// This required int is written as a varint even when it is zero.
		/// </summary>
		private int _entityId;
		[ProtoMember(2, IsRequired = true, Name="entityId", DataFormat = DataFormat.TwosComplement)]
		public int entityId
		{
			get { return _entityId; }
			set { _entityId = value; }
		}
		/// <summary>
		/// position and direction are both KVector3 but sit at different tags, 3 and 5. Swapping
		/// these tags would silently swap the two values for any peer.
		/// </summary>
		private KVector3 _position;
		[ProtoMember(3, IsRequired = true, Name="position", DataFormat = DataFormat.Default)]
		public KVector3 position
		{
			get { return _position; }
			set { _position = value; }
		}
		
		/// <summary>
		/// lineId sits at tag 4 between the two vectors. The tag numbers, not the source order,
		/// decide the wire layout.
		/// </summary>
		private int _lineId;
		[ProtoMember(4, IsRequired = true, Name="lineId", DataFormat = DataFormat.TwosComplement)]
		public int lineId
		{
			get { return _lineId; }
			set { _lineId = value; }
		}
		private KVector3 _direction;
		[ProtoMember(5, IsRequired = true, Name="direction", DataFormat = DataFormat.Default)]
		public KVector3 direction
		{
			get { return _direction; }
			set { _direction = value; }
		}
        [ProtoContract(Name="MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name="eMsgID", Value=1011105)]
            eMsgID = 1011105,
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
