/*
 * Describes a player as a KAttacker, which chains down through KMover and KDefender to KEntity,
 * plus profession, nickname, mount, wing, title, equipment and status fields. Most fields are
 * required and written even at their default value. mount, wing and title are optional and are
 * skipped while they hold their defaults. It travels in the player list of ResAddScreEntityList.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Message
{
	[Serializable, ProtoContract(Name="KPlayer")]
	public class KPlayer : IExtensible
	{
		
		private KAttacker _kAttacker;
		[ProtoMember(1, IsRequired = true, Name="kAttacker", DataFormat = DataFormat.Default)]
		public KAttacker kAttacker
		{
			get { return _kAttacker; }
			set { _kAttacker = value; }
		}
		private int _prefession;
		[ProtoMember(2, IsRequired = true, Name="prefession", DataFormat = DataFormat.TwosComplement)]
		public int prefession
		{
			get { return _prefession; }
			set { _prefession = value; }
		}
		
		private string _nickname;
		[ProtoMember(3, IsRequired = true, Name="nickname", DataFormat = DataFormat.Default)]
		public string nickname
		{
			get { return _nickname; }
			set { _nickname = value; }
		}
		/// <summary>
		/// Starts as an empty string to match its DefaultValue. An unset mount is therefore not
		/// written, and it stays empty rather than null when tag 4 is missing on decode.
		/// </summary>
		private string _mount = string.Empty;
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(4, IsRequired = false, Name="mount", DataFormat = DataFormat.Default)]
		public string mount
		{
			get { return _mount; }
			set { _mount = value; }
		}
		private string _wing = string.Empty;
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(5, IsRequired = false, Name="wing", DataFormat = DataFormat.Default)]
		public string wing
		{
			get { return _wing; }
			set { _wing = value; }
		}
		
		/// <summary>
		/// The attribute order does not matter here. With a default of 0 and IsRequired false, a
		/// title of 0 is left off the wire.
		/// </summary>
		private int _title;
		[ProtoMember(6, IsRequired = false, Name="title", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int title
		{
			get { return _title; }
			set { _title = value; }
		}
		/// <summary>
		/// Repeated Equip entries at tag 7 are appended in place on decode. There is no setter, so
		/// change the list's contents rather than replacing the list.
		/// </summary>
		private readonly List<global::Message.Equip> _equips = new List<global::Message.Equip>();
		[ProtoMember(7, Name="equips", DataFormat = DataFormat.Default)]
		public List<global::Message.Equip> equips
		{
			get { return _equips; }
		}
		
		private int _goodEvilState;
		[ProtoMember(8, IsRequired = true, Name="goodEvilState", DataFormat = DataFormat.TwosComplement)]
		public int goodEvilState
		{
			get { return _goodEvilState; }
			set { _goodEvilState = value; }
		}
		/// <summary>
		/// A bool is written as a varint of 0 or 1, and because it is required it is sent even when
		/// false.
		/// </summary>
		private bool _attackPunishmentSign;
		[ProtoMember(9, IsRequired = true, Name="attackPunishmentSign", DataFormat = DataFormat.Default)]
		public bool attackPunishmentSign
		{
			get { return _attackPunishmentSign; }
			set { _attackPunishmentSign = value; }
		}
		private string _roleId;
		[ProtoMember(10, IsRequired = true, Name="roleId", DataFormat = DataFormat.Default)]
		public string roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		
		private int _ownBossId;
		[ProtoMember(11, IsRequired = true, Name="ownBossId", DataFormat = DataFormat.TwosComplement)]
		public int ownBossId
		{
			get { return _ownBossId; }
			set { _ownBossId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
