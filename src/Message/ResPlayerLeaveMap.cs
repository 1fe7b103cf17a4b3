/*
 * Carries a single required map id at tag 1 as a varint, with MsgID number 1011106.
 */
using System;
using ProtoBuf;

namespace Message
{
	[Serializable, ProtoContract(Name="ResPlayerLeaveMap")]
	public class ResPlayerLeaveMap : IExtensible
	{
		
		private int _map;
		[ProtoMember(1, IsRequired = true, Name="map", DataFormat = DataFormat.TwosComplement)]
		public int map
		{
			get { return _map; }
			set { _map = value; }
		}
        [ProtoContract(Name="MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name="eMsgID", Value=1011106)]
            eMsgID = 1011106,
        }

		/// <summary>
		/// Keeps any tags this class does not know, and is created lazily only when createIfMissing
		/// is true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
