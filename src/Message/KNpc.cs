/*
 * Describes an NPC as a KEntity with three more required fields: npcId, a string functionId and
 * spawerId. It travels in the npc list of ResAddScreEntityList.
 */
using System;
using ProtoBuf;

namespace Message
{
	[Serializable, ProtoContract(Name="KNpc")]
	public class KNpc : IExtensible
	{
		
		private KEntity _kEntity;
		[ProtoMember(1, IsRequired = true, Name="kEntity", DataFormat = DataFormat.Default)]
		public KEntity kEntity
		{
			get { return _kEntity; }
			set { _kEntity = value; }
		}
		/// <summary>
		/// Because it is required, a zero npcId is still written at tag 2.
		/// </summary>
		private int _npcId;
		[ProtoMember(2, IsRequired = true, Name="npcId", DataFormat = DataFormat.TwosComplement)]
		public int npcId
		{
			get { return _npcId; }
			set { _npcId = value; }
		}
		/// <summary>
		/// functionId is carried as a length-prefixed string, not as a varint like npcId and
		/// spawerId.
		/// </summary>
		private string _functionId;
		[ProtoMember(3, IsRequired = true, Name="functionId", DataFormat = DataFormat.Default)]
		public string functionId
		{
			get { return _functionId; }
			set { _functionId = value; }
		}
		private int _spawerId;
		[ProtoMember(4, IsRequired = true, Name="spawerId", DataFormat = DataFormat.TwosComplement)]
		public int spawerId
		{
			get { return _spawerId; }
			set { _spawerId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
