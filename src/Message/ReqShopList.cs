/*
 * Has no data fields, so its protobuf-net encoding is empty and it carries meaning only through
 * its type. The nested MsgID enum pins its identifier to 1132201, and the extension hook still
 * keeps any unknown fields that are read in.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::ProtoBuf;
using System;

namespace Message
{
    #region Messages

    [global::ProtoBuf.ProtoContract(Name=@"ReqShopList")]
    [global::System.Serializable]
    public class ReqShopList : pb::IExtensible
    {
        public ReqShopList() {}
        private pb::IExtension extensionObject;
        
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1132201)]
            eMsgID = 1132201
        }
        
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
