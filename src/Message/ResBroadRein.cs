/*
 * Pairs an entityId with a transferLevel as two required signed integers, tags 1 and 2, in a
 * protobuf-net message whose nested MsgID enum holds 1101109.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::ProtoBuf;
using System;

namespace Message
{
    #region Messages

    [global::ProtoBuf.ProtoContract(Name=@"ResBroadRein")]
    [global::System.Serializable]
    public class ResBroadRein : pb::IExtensible
    {
        public ResBroadRein() {}
        
        private int _entityId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }
        private int _transferLevel;
        /// <summary>
        /// ResBroadLevel uses the same two int tags, so the bytes of one class decode cleanly as
        /// the other. Only the MsgID value tells them apart.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"transferLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int transferLevel
        {
            get { return _transferLevel; }
            set { _transferLevel = value; }
        }
        private pb::IExtension extensionObject;
        
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101109)]
            eMsgID = 1101109
        }
        
        /// <summary>
        /// protobuf-net stores unrecognised fields here, creating the store only when
        /// createIfMissing is true.
        /// </summary>
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
