/*
 * Describes a KTransforGate entity as a KEntity plus a required templateid. It travels in the gate
 * list of ResAddScreEntityList.
 */
using System;
using ProtoBuf;

namespace Message
{
	[Serializable, ProtoContract(Name="KTransforGate")]
	public class KTransforGate : IExtensible
	{
		
		private KEntity _kEntity;
		[ProtoMember(1, IsRequired = true, Name="kEntity", DataFormat = DataFormat.Default)]
		public KEntity kEntity
		{
			get { return _kEntity; }
			set { _kEntity = value; }
		}
		/// <summary>
		/// Because it is required, a templateid of 0 is still sent at tag 2.
		/// </summary>
		private int _templateid;
		[ProtoMember(2, IsRequired = true, Name="templateid", DataFormat = DataFormat.TwosComplement)]
		public int templateid
		{
			get { return _templateid; }
			set { _templateid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
