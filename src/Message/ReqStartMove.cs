/*
 * Defines a protobuf-net message whose only field is a repeated list of KVector3 points at tag 1,
 * plus the MsgID number.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Message
{
	/// <summary>
	/// Asks the server to move the role along a path of points.
	/// </summary>
	[Serializable, ProtoContract(Name="ReqStartMove")]
	public class ReqStartMove : IExtensible
	{
		/// <summary>
		/// Each point is written as its own tag-1 entry in list order. Reading appends into this
		/// readonly list, so the order of the points is kept.
		/// </summary>
		private readonly List<global::Message.KVector3> _paths = new List<global::Message.KVector3>();
		[ProtoMember(1, Name="paths", DataFormat = DataFormat.Default)]
		public List<global::Message.KVector3> paths
		{
			get { return _paths; }
		}
        [ProtoContract(Name="MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name="eMsgID", Value=101201)]
            eMsgID = 101201,
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
