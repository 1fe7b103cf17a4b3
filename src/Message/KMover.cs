/*
 * Adds movement to a KDefender: a required speed and a repeated list of KVector3 road points.
 * KAttacker and KEscort both embed it.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Message
{
	[Serializable, ProtoContract(Name="KMover")]
	public class KMover : IExtensible
	{
		
		private KDefender _KDefender;
		[ProtoMember(1, IsRequired = true, Name="KDefender", DataFormat = DataFormat.Default)]
		public KDefender KDefender
		{
			get { return _KDefender; }
			set { _KDefender = value; }
		}
		private int _speed;
		[ProtoMember(2, IsRequired = true, Name="speed", DataFormat = DataFormat.TwosComplement)]
		public int speed
		{
			get { return _speed; }
			set { _speed = value; }
		}
		/// <summary>
		/// Points arrive in wire order and are appended to this list, which is never replaced. An
		/// empty route sends no tag 3 at all.
		/// </summary>
		private readonly List<global::Message.KVector3> _roads = new List<global::Message.KVector3>();
		[ProtoMember(3, Name="roads", DataFormat = DataFormat.Default)]
		public List<global::Message.KVector3> roads
		{
			get { return _roads; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
