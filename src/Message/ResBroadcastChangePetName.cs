/*
 * Defines a protobuf-net message pairing an entity id at tag 1 with a new name string at tag 2,
 * both required, plus the MsgID number.
 */
using System;
using ProtoBuf;

namespace Message
{
	/// <summary>
	/// A pet was renamed.
	/// </summary>
	[Serializable, ProtoContract(Name="ResBroadcastChangePetName")]
	public class ResBroadcastChangePetName : IExtensible
	{
		private int _entityId;
		[ProtoMember(1, IsRequired = true, Name="entityId", DataFormat = DataFormat.TwosComplement)]
		public int entityId
		{
			get { return _entityId; }
			set { _entityId = value; }
		}
		private string _name;
		/// <summary>
		/// The name is length-prefixed UTF-8, so for non-ASCII text its byte count can exceed its
		/// character count.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name="name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
        [ProtoContract(Name="MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name="eMsgID", Value=1011114)]
            eMsgID = 1011114,
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
