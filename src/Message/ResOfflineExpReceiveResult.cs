/*
 * Holds a single required bool, receiveResult, as protobuf-net field 1, identified by MsgID
 * 1101216.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::ProtoBuf;
using System;

namespace Message
{
    #region Messages

    [global::ProtoBuf.ProtoContract(Name=@"ResOfflineExpReceiveResult")]
    [global::System.Serializable]
    public class ResOfflineExpReceiveResult : pb::IExtensible
    {
        public ResOfflineExpReceiveResult() {}
        
        private bool _receiveResult;
        /// <summary>
        /// Because the field is required, false is written explicitly as varint 0 instead of being
        /// left out, so the encoded message is never empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"receiveResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool receiveResult
        {
            get { return _receiveResult; }
            set { _receiveResult = value; }
        }
        private pb::IExtension extensionObject;
        
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101216)]
            eMsgID = 1101216
        }
        
        /// <summary>
        /// protobuf-net keeps any unrecognised fields here, allocating the store only when
        /// createIfMissing is true.
        /// </summary>
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
