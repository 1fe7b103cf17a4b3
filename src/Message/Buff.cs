/*
 * Describes one buff as a protobuf-net message with two required ints, an id and a time, both
 * written as varints. Any unknown fields read from the wire are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
	[Serializable, ProtoContract(Name="Buff")]
	public class Buff : IExtensible
	{
		
		private int _buffId;
		[ProtoMember(1, IsRequired = true, Name="buffId", DataFormat = DataFormat.TwosComplement)]
		public int buffId
		{
			get { return _buffId; }
			set { _buffId = value; }
		}
		private int _time;
		[ProtoMember(2, IsRequired = true, Name="time", DataFormat = DataFormat.TwosComplement)]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
