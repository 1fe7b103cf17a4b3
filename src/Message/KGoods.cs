/*
 * Describes a goods entity as a KEntity plus a required templateid and a repeated list of roleid
 * strings. It travels in the goods list of ResAddScreEntityList.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Message
{
	[Serializable, ProtoContract(Name="KGoods")]
	public class KGoods : IExtensible
	{
		
		private KEntity _kEntity;
		[ProtoMember(1, IsRequired = true, Name="kEntity", DataFormat = DataFormat.Default)]
		public KEntity kEntity
		{
			get { return _kEntity; }
			set { _kEntity = value; }
		}
		private int _templateid;
		[ProtoMember(2, IsRequired = true, Name="templateid", DataFormat = DataFormat.TwosComplement)]
		public int templateid
		{
			get { return _templateid; }
			set { _templateid = value; }
		}
		/// <summary>
		/// Tag 3 is repeated and optional. An empty list writes nothing, and decoding appends into
		/// this existing instance rather than replacing it.
		/// </summary>
		private readonly List<string> _roleid = new List<string>();
		[ProtoMember(3, Name="roleid", DataFormat = DataFormat.Default)]
		public List<string> roleid
		{
			get { return _roleid; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
