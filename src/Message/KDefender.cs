/*
 * Wraps a KEntity with a buff list, current and maximum hp, and a level. KMover embeds it, so
 * every KMover-based message reaches these values through it.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Message
{
	[Serializable, ProtoContract(Name="KDefender")]
	public class KDefender : IExtensible
	{
		/// <summary>
		/// The list is filled in place during deserialization, and with no setter, callers clear or
		/// add to this same list.
		/// </summary>
		private readonly List<global::Message.Buff> _buffList = new List<global::Message.Buff>();
		[ProtoMember(2, Name="buffList", DataFormat = DataFormat.Default)]
		public List<global::Message.Buff> buffList
		{
			get { return _buffList; }
		}
		
		private KEntity _KEntity;
		[ProtoMember(1, IsRequired = true, Name="KEntity", DataFormat = DataFormat.Default)]
		public KEntity KEntity
		{
			get { return _KEntity; }
			set { _KEntity = value; }
		}
		private float _hp;
		/// <summary>
		/// FixedSize sends hp as four raw bytes rather than as a varint.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name="hp", DataFormat = DataFormat.FixedSize)]
		public float hp
		{
			get { return _hp; }
			set { _hp = value; }
		}
		private float _maxHp;
		/// <summary>
		/// Nothing here keeps hp at or below maxHp; the two are set independently.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name="maxHp", DataFormat = DataFormat.FixedSize)]
		public float maxHp
		{
			get { return _maxHp; }
			set { _maxHp = value; }
		}
		
		private int _level;
		[ProtoMember(5, IsRequired = true, Name="level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
