/*
 * Empty protobuf-net message: no members are numbered, so serializing an instance writes nothing
 * but retained unknown fields. Its MsgID enum holds 1102161. Keep that value stable, because on
 * the wire this class looks the same as ReqChat and ReqShopList.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::ProtoBuf;
using System;

namespace Message
{
    #region Messages

    [global::ProtoBuf.ProtoContract(Name=@"ReqSilent")]
    [global::System.Serializable]
    public class ReqSilent : pb::IExtensible
    {
        public ReqSilent() {}
        private pb::IExtension extensionObject;
        
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1102161)]
            eMsgID = 1102161
        }
        
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
