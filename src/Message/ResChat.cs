/*
 * A protobuf-net message with one required bool, success, tagged by MsgID 1101159.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::ProtoBuf;
using System;

namespace Message
{
    #region Messages

    [global::ProtoBuf.ProtoContract(Name=@"ResChat")]
    [global::System.Serializable]
    public class ResChat : pb::IExtensible
    {
        public ResChat() {}
        
        private bool _success;
        /// <summary>
        /// Because the field is required, it is written even when false, as a one-byte varint 0 or
        /// 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool success
        {
            get { return _success; }
            set { _success = value; }
        }
        private pb::IExtension extensionObject;
        
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101159)]
            eMsgID = 1101159
        }
        
        /// <summary>
        /// Unknown fields met while decoding are kept in extensionObject, which is created only
        /// when createIfMissing is true, so they are written back out on re-encoding.
        /// </summary>
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
