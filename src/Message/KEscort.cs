/*
 * Pairs a KMover, which carries the movement and defensive state, with an escortId, both required.
 * It is sent inside the escort list of ResAddScreEntityList.
 */
using System;
using ProtoBuf;

namespace Message
{
	[Serializable, ProtoContract(Name="KEscort")]
	public class KEscort : IExtensible
	{
		
		private KMover _kMover;
		[ProtoMember(1, IsRequired = true, Name="kMover", DataFormat = DataFormat.Default)]
		public KMover kMover
		{
			get { return _kMover; }
			set { _kMover = value; }
		}
		/// <summary>
		/// Because it is required, it is written as a varint at tag 2 even when zero.
		/// </summary>
		private int _escortId;
		[ProtoMember(2, IsRequired = true, Name="escortId", DataFormat = DataFormat.TwosComplement)]
		public int escortId
		{
			get { return _escortId; }
			set { _escortId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
