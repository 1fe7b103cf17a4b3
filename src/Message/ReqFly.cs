/*
 * Carries an entity id and an ordered list of points as a protobuf-net contract. roads has no
 * setter and starts empty, so callers and the deserializer both add to that same list, and an
 * empty list writes nothing for tag 2. entityId is required, so it is written even when it is
 * zero.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Message
{
	/// <summary>
	/// Asks the server to fly an entity along a path of at least two points.
	/// </summary>
	[Serializable, ProtoContract(Name="ReqFly")]
	public class ReqFly : IExtensible
	{
		private int _entityId;
		[ProtoMember(1, IsRequired = true, Name="entityId", DataFormat = DataFormat.TwosComplement)]
		public int entityId
		{
			get { return _entityId; }
			set { _entityId = value; }
		}
		private readonly List<global::Message.KVector3> _roads = new List<global::Message.KVector3>();
		[ProtoMember(2, Name="roads", DataFormat = DataFormat.Default)]
		public List<global::Message.KVector3> roads
		{
			get { return _roads; }
		}
        [ProtoContract(Name="MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name="eMsgID", Value=1011207)]
            eMsgID = 1011207,
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
