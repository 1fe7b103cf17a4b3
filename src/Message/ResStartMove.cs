/*
 * Carries an entity id and an ordered list of KVector3 path points, with MsgID number 1011101.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Message
{
	[Serializable, ProtoContract(Name="ResStartMove")]
	public class ResStartMove : IExtensible
	{
		/// <summary>
		/// Tag 2 is declared before tag 1 here. Points decode in wire order into this same list,
		/// and an empty path sends no tag 2 entries.
		/// </summary>
		private readonly List<global::Message.KVector3> _paths = new List<global::Message.KVector3>();
		[ProtoMember(2, Name="paths", DataFormat = DataFormat.Default)]
		public List<global::Message.KVector3> paths
		{
			get { return _paths; }
		}
		
		private int _entityId;
		[ProtoMember(1, IsRequired = true, Name="entityId", DataFormat = DataFormat.TwosComplement)]
		public int entityId
		{
			get { return _entityId; }
			set { _entityId = value; }
		}
        [ProtoContract(Name="MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name="eMsgID", Value=1011101)]
            eMsgID = 1011101,
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
