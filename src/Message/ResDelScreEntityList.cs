/*
 * Carries a list of int ids under the player tag, plus the MsgID number 1011104, and has no other
 * fields.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Message
{
	[Serializable, ProtoContract(Name="ResDelScreEntityList")]
	public class ResDelScreEntityList : IExtensible
	{
        [ProtoContract(Name="MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name="eMsgID", Value=1011104)]
            eMsgID = 1011104,
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		
		/// <summary>
		/// Each id is written as a separate varint at tag 1, unpacked, because IsPacked is not set.
		/// </summary>
		private readonly List<int> _player = new List<int>();
		[ProtoMember(1, Name="player", DataFormat = DataFormat.TwosComplement)]
		public List<int> player
		{
			get { return _player; }
		}
	}
}
