/*
 * Declares a protobuf-net message with no data fields, so an instance encodes to nothing except
 * any retained unknown fields. Only the nested MsgID enum, fixed at 1102259, sets it apart from
 * the other field-less messages here.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::ProtoBuf;
using System;

namespace Message
{
    #region Messages

    [global::ProtoBuf.ProtoContract(Name=@"ReqChat")]
    [global::System.Serializable]
    public class ReqChat : pb::IExtensible
    {
        public ReqChat() {}
        private pb::IExtension extensionObject;
        
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1102259)]
            eMsgID = 1102259
        }
        
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
