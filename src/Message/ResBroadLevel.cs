/*
 * Pairs an entityId with a level as two required signed integers, tags 1 and 2, in a protobuf-net
 * message whose nested MsgID enum holds 1101113.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::ProtoBuf;
using System;

namespace Message
{
    #region Messages

    [global::ProtoBuf.ProtoContract(Name=@"ResBroadLevel")]
    [global::System.Serializable]
    public class ResBroadLevel : pb::IExtensible
    {
        public ResBroadLevel() {}
        
        private int _entityId;
        /// <summary>
        /// entityId is a plain int with no lookup or validation here. Resolving which entity it
        /// names is left to the code that handles the message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private pb::IExtension extensionObject;
        
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101113)]
            eMsgID = 1101113
        }
        
        /// <summary>
        /// Exposes the lazily created store where protobuf-net keeps unknown fields for round
        /// trips.
        /// </summary>
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
