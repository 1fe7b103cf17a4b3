/*
 * Describes one equipment entry as a protobuf-net message with a required id at tag 1 and a
 * required modeID at tag 2, both sent as varint ints.
 */
using System;
using ProtoBuf;

namespace Message
{
	[Serializable, ProtoContract(Name="Equip")]
	public class Equip : IExtensible
	{
		
		private int _id;
		[ProtoMember(1, IsRequired = true, Name="id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _modeID;
		[ProtoMember(2, IsRequired = true, Name="modeID", DataFormat = DataFormat.TwosComplement)]
		public int modeID
		{
			get { return _modeID; }
			set { _modeID = value; }
		}
		private IExtension extensionObject;
		/// <summary>
		/// Returns the store for unknown wire fields, creating it only when createIfMissing is
		/// true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
