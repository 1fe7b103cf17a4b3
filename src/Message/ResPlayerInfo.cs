/*
 * Carries a player's state in one message: the roleId, data and nickname strings, profession,
 * level, transferLevel, fightPower, gold, diamond, bindDiamond, speed, a 64-bit serverTime and a
 * list of Property entries. Every scalar is required, so each one is written even when zero or
 * empty, and only the list may be absent. Its MsgID number is 1001110.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Message
{
	[Serializable, ProtoContract(Name="ResPlayerInfo")]
	public class ResPlayerInfo : IExtensible
	{
		/// <summary>
		/// Declared first but tagged 13, which comes after serverTime. protobuf-net identifies the
		/// field by its tag, so moving the declaration changes nothing on the wire, while changing
		/// 13 would.
		/// </summary>
		private readonly List<global::Message.Property> _properties = new List<global::Message.Property>();
		[ProtoMember(13, Name="properties", DataFormat = DataFormat.Default)]
		public List<global::Message.Property> properties
		{
			get { return _properties; }
		}
		
		/// <summary>
		/// These are required strings, and protobuf-net writes an empty string as a zero-length
		/// field.
		/// </summary>
		private string _roleId;
		[ProtoMember(1, IsRequired = true, Name="roleId", DataFormat = DataFormat.Default)]
		public string roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		/// <summary>
		/// data is a required string that this class does not parse.
		/// </summary>
		private string _data;
		[ProtoMember(2, IsRequired = true, Name="data", DataFormat = DataFormat.Default)]
		public string data
		{
			get { return _data; }
			set { _data = value; }
		}
		private int _prefession;
		[ProtoMember(3, IsRequired = true, Name="prefession", DataFormat = DataFormat.TwosComplement)]
		public int prefession
		{
			get { return _prefession; }
			set { _prefession = value; }
		}
		private string _nickname;
		[ProtoMember(4, IsRequired = true, Name="nickname", DataFormat = DataFormat.Default)]
		public string nickname
		{
			get { return _nickname; }
			set { _nickname = value; }
		}
		private int _level;
		[ProtoMember(5, IsRequired = true, Name="level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _transferLevel;
		[ProtoMember(6, IsRequired = true, Name="transferLevel", DataFormat = DataFormat.TwosComplement)]
		public int transferLevel
		{
			get { return _transferLevel; }
			set { _transferLevel = value; }
		}
		private int _fightPower;
		[ProtoMember(7, IsRequired = true, Name="fightPower", DataFormat = DataFormat.TwosComplement)]
		public int fightPower
		{
			get { return _fightPower; }
			set { _fightPower = value; }
		}
		/// <summary>
		/// gold, diamond and bindDiamond are 32-bit ints, so values above 2147483647 cannot be
		/// carried.
		/// </summary>
		private int _gold;
		[ProtoMember(8, IsRequired = true, Name="gold", DataFormat = DataFormat.TwosComplement)]
		public int gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		private int _diamond;
		[ProtoMember(9, IsRequired = true, Name="diamond", DataFormat = DataFormat.TwosComplement)]
		public int diamond
		{
			get { return _diamond; }
			set { _diamond = value; }
		}
		private int _bindDiamond;
		[ProtoMember(10, IsRequired = true, Name="bindDiamond", DataFormat = DataFormat.TwosComplement)]
		public int bindDiamond
		{
			get { return _bindDiamond; }
			set { _bindDiamond = value; }
		}
		private int _speed;
		[ProtoMember(11, IsRequired = true, Name="speed", DataFormat = DataFormat.TwosComplement)]
		public int speed
		{
			get { return _speed; }
			set { _speed = value; }
		}
		/// <summary>
		/// serverTime is 64-bit, unlike the other ints. A value of 2^40 needs 41 bits, which at 7
		/// bits per byte, rounded up, takes six varint bytes.
		/// </summary>
		private long _serverTime;
		[ProtoMember(12, IsRequired = true, Name="serverTime", DataFormat = DataFormat.TwosComplement)]
		public long serverTime
		{
			get { return _serverTime; }
			set { _serverTime = value; }
		}
        [ProtoContract(Name="MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name="eMsgID", Value=1001110)]
            eMsgID = 1001110,
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
