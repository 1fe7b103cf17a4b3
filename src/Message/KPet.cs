/*
 * Protobuf-net contract for a pet; the field numbers 1 to 4, not the names, fix the wire layout,
 * so changing a number breaks messages from the peer's schema.
 */
using System;
using ProtoBuf;

namespace Message
{
	/// <summary>
	/// A pet on the map: attacker data plus its template, its name and the id of the player who owns it.
	/// </summary>
	[Serializable, ProtoContract(Name="KPet")]
	public class KPet : IExtensible
	{
		private KAttacker _kAttacker;
		[ProtoMember(1, IsRequired = true, Name="kAttacker", DataFormat = DataFormat.Default)]
		public KAttacker kAttacker
		{
			get { return _kAttacker; }
			set { _kAttacker = value; }
		}
		private int _templateid;
		/// <summary>
		/// TwosComplement writes a plain varint, so a negative id takes ten bytes, while ids 0 to
		/// 127 take one.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name="templateid", DataFormat = DataFormat.TwosComplement)]
		public int templateid
		{
			get { return _templateid; }
			set { _templateid = value; }
		}
		private string _name;
		[ProtoMember(3, IsRequired = true, Name="name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _playerId;
		[ProtoMember(4, IsRequired = true, Name="playerId", DataFormat = DataFormat.TwosComplement)]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		private IExtension extensionObject;
		/// <summary>
		/// Keeps fields that this contract does not know, so they survive a read and rewrite.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
