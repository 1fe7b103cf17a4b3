/*
 * Batches entities of seven kinds into one message as repeated lists at tags 1 to 7, and any of
 * these lists may be empty. Each element carries its own nested entity data down to KEntity. The
 * nested MsgID enum holds the number 1011103 for this message.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Message
{
	[Serializable, ProtoContract(Name="ResAddScreEntityList")]
	public class ResAddScreEntityList : IExtensible
	{
		/// <summary>
		/// Every list here is read-only and filled in place on decode. An empty list adds nothing
		/// to the encoded size, so a batch holding only monsters sends only tag 2 entries.
		/// </summary>
		private readonly List<global::Message.KPlayer> _player = new List<global::Message.KPlayer>();
		[ProtoMember(1, Name="player", DataFormat = DataFormat.Default)]
		public List<global::Message.KPlayer> player
		{
			get { return _player; }
		}
		private readonly List<global::Message.KMonster> _monster = new List<global::Message.KMonster>();
		[ProtoMember(2, Name="monster", DataFormat = DataFormat.Default)]
		public List<global::Message.KMonster> monster
		{
			get { return _monster; }
		}
		private readonly List<global::Message.KGoods> _goods = new List<global::Message.KGoods>();
		[ProtoMember(3, Name="goods", DataFormat = DataFormat.Default)]
		public List<global::Message.KGoods> goods
		{
			get { return _goods; }
		}
		private readonly List<global::Message.KTransforGate> _gate = new List<global::Message.KTransforGate>();
		[ProtoMember(4, Name="gate", DataFormat = DataFormat.Default)]
		public List<global::Message.KTransforGate> gate
		{
			get { return _gate; }
		}
		private readonly List<global::Message.KPet> _pet = new List<global::Message.KPet>();
		[ProtoMember(5, Name="pet", DataFormat = DataFormat.Default)]
		public List<global::Message.KPet> pet
		{
			get { return _pet; }
		}
		private readonly List<global::Message.KNpc> _npc = new List<global::Message.KNpc>();
		[ProtoMember(6, Name="npc", DataFormat = DataFormat.Default)]
		public List<global::Message.KNpc> npc
		{
			get { return _npc; }
		}
		private readonly List<global::Message.KEscort> _escort = new List<global::Message.KEscort>();
		[ProtoMember(7, Name="escort", DataFormat = DataFormat.Default)]
		public List<global::Message.KEscort> escort
		{
			get { return _escort; }
		}
        /// <summary>
        /// Its single member, eMsgID, carries this message's number, and protobuf-net maps it to a
        /// proto enum of the same name.
        /// </summary>
        [ProtoContract(Name="MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name="eMsgID", Value=1011103)]
            eMsgID = 1011103,
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
