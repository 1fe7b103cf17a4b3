/*
 * Adds a list of skill names to a KMover, forming the layer that both KPlayer and KMonster embed.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Message
{
	[Serializable, ProtoContract(Name="KAttacker")]
	public class KAttacker : IExtensible
	{
		/// <summary>
		/// This list is read-only. protobuf-net adds decoded entries to this instance, and an empty
		/// list puts nothing on the wire.
		/// </summary>
		private readonly List<string> _skills = new List<string>();
		[ProtoMember(2, Name="skills", DataFormat = DataFormat.Default)]
		public List<string> skills
		{
			get { return _skills; }
		}
		
		private KMover _KMover;
		[ProtoMember(1, IsRequired = true, Name="KMover", DataFormat = DataFormat.Default)]
		public KMover KMover
		{
			get { return _KMover; }
			set { _KMover = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
