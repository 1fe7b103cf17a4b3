/*
 * Defines a protobuf-net message with two required KVector3 values, stopPos at tag 1 and direction
 * at tag 2, plus the MsgID number for this message type.
 */
using System;
using ProtoBuf;

namespace Message
{
	/// <summary>
	/// Tells the server where the role stopped and which way it faces.
	/// </summary>
	[Serializable, ProtoContract(Name="ReqStopMove")]
	public class ReqStopMove : IExtensible
	{
		private KVector3 _stopPos;
		[ProtoMember(1, IsRequired = true, Name="stopPos", DataFormat = DataFormat.Default)]
		public KVector3 stopPos
		{
			get { return _stopPos; }
			set { _stopPos = value; }
		}
		private KVector3 _direction;
		/// <summary>
		/// Both vectors are nested length-prefixed messages told apart only by tag, so swapping 1
		/// and 2 would swap their meaning on the other side.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name="direction", DataFormat = DataFormat.Default)]
		public KVector3 direction
		{
			get { return _direction; }
			set { _direction = value; }
		}
        [ProtoContract(Name="MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name="eMsgID", Value=101202)]
            eMsgID = 101202,
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
