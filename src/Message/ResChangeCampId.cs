/*
 * Defines a protobuf-net message pairing an int entity id at tag 1 with a 64-bit compId at tag 2,
 * both required, plus the MsgID number.
 */
using System;
using ProtoBuf;

namespace Message
{
	/// <summary>
	/// New camp id of an entity.
	/// </summary>
	[Serializable, ProtoContract(Name="ResChangeCampId")]
	public class ResChangeCampId : IExtensible
	{
		private int _entityId;
		[ProtoMember(1, IsRequired = true, Name="entityId", DataFormat = DataFormat.TwosComplement)]
		public int entityId
		{
			get { return _entityId; }
			set { _entityId = value; }
		}
		private long _compId;
		/// <summary>
		/// compId is a long written as a varint: 100 fits in one byte, while the largest values
		/// take up to ten.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name="compId", DataFormat = DataFormat.TwosComplement)]
		public long compId
		{
			get { return _compId; }
			set { _compId = value; }
		}
        [ProtoContract(Name="MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name="eMsgID", Value=1011116)]
            eMsgID = 1011116,
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
