/*
 * Defines a protobuf-net message with one required signed integer, type, and a nested MsgID enum
 * that holds the constant 1102258 for this message class.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::ProtoBuf;
using System;

namespace Message
{
    #region Messages

    [global::ProtoBuf.ProtoContract(Name=@"CReqTostrongData")]
    [global::System.Serializable]
    public class CReqTostrongData : pb::IExtensible
    {
        public CReqTostrongData() {}
        
        private int _type;
        /// <summary>
        /// Field 1 is written as a two's-complement varint, so a negative type takes ten bytes on
        /// the wire. IsRequired makes protobuf-net write the field even when it is zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private pb::IExtension extensionObject;
        
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1102258)]
            eMsgID = 1102258
        }
        
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
