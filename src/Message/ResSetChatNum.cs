/*
 * Holds one required signed integer, num, as protobuf-net field 1, tagged by the nested MsgID enum
 * value 1101160.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::ProtoBuf;
using System;

namespace Message
{
    #region Messages

    [global::ProtoBuf.ProtoContract(Name=@"ResSetChatNum")]
    [global::System.Serializable]
    public class ResSetChatNum : pb::IExtensible
    {
        public ResSetChatNum() {}
        
        private int _num;
        /// <summary>
        /// Any int is accepted, including zero and negatives. For example, num = 300 encodes as tag
        /// byte 0x08 followed by the varint bytes 0xAC 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private pb::IExtension extensionObject;
        
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101160)]
            eMsgID = 1101160
        }
        
        /// <summary>
        /// Returns the unknown-field store on demand.
        /// </summary>
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
