/*
 * Carries one required signed integer, receiveType, as protobuf-net field 1, and exposes the
 * constant 1102207 through its nested MsgID enum.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::ProtoBuf;
using System;

namespace Message
{
    #region Messages

    [global::ProtoBuf.ProtoContract(Name=@"ReqReceiveOfflineExp")]
    [global::System.Serializable]
    public class ReqReceiveOfflineExp : pb::IExtensible
    {
        public ReqReceiveOfflineExp() {}
        
        private int _receiveType;
        /// <summary>
        /// Nothing here limits receiveType to known choices. Any int, including a negative one, is
        /// encoded as a two's-complement varint and decoded back unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"receiveType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int receiveType
        {
            get { return _receiveType; }
            set { _receiveType = value; }
        }
        private pb::IExtension extensionObject;
        
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1102207)]
            eMsgID = 1102207
        }
        
        /// <summary>
        /// Returns the lazily created store for unknown fields. When createIfMissing is false and
        /// nothing has been stored yet, it returns null.
        /// </summary>
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
