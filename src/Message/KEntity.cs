using System;
using ProtoBuf;

namespace Message
{
	/// <summary>
	/// The common part of every entity on the map: id, state, position and facing. KDefender, KGoods,
	/// KNpc and KTransforGate carry it as their first field.
	/// </summary>
	[Serializable, ProtoContract(Name="KEntity")]
	public class KEntity : IExtensible
	{
		private int _entityId;
		[ProtoMember(1, IsRequired = true, Name="entityId", DataFormat = DataFormat.TwosComplement)]
		public int entityId
		{
			get { return _entityId; }
			set { _entityId = value; }
		}
		private int _state;
		[ProtoMember(2, IsRequired = true, Name="state", DataFormat = DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		private KVector3 _position;
		[ProtoMember(3, IsRequired = true, Name="position", DataFormat = DataFormat.Default)]
		public KVector3 position
		{
			get { return _position; }
			set { _position = value; }
		}
		private KVector3 _direction;
		[ProtoMember(4, IsRequired = true, Name="direction", DataFormat = DataFormat.Default)]
		public KVector3 direction
		{
			get { return _direction; }
			set { _direction = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
