/*
 * Carries Message.Property entries as repeated field 1 for protobuf-net, with the message's
 * numeric id in MsgID.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Message
{
	/// <summary>
	/// Property values the role takes as they are (set, not added).
	/// </summary>
	[Serializable, ProtoContract(Name="ResSetProperty")]
	public class ResSetProperty : IExtensible
	{
		/// <summary>
		/// The list is never null and never replaced. Decoding appends entries in wire order, so if
		/// one property appears twice, both entries stay in the list.
		/// </summary>
		private readonly List<global::Message.Property> _properties = new List<global::Message.Property>();
		[ProtoMember(1, Name="properties", DataFormat = DataFormat.Default)]
		public List<global::Message.Property> properties
		{
			get { return _properties; }
		}
        [ProtoContract(Name="MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name="eMsgID", Value=1011110)]
            eMsgID = 1011110,
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
