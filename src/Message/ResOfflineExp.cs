/*
 * Wraps one required signed integer, offlineExp, as protobuf-net field 1 under MsgID 1101215.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::ProtoBuf;
using System;

namespace Message
{
    #region Messages

    [global::ProtoBuf.ProtoContract(Name=@"ResOfflineExp")]
    [global::System.Serializable]
    public class ResOfflineExp : pb::IExtensible
    {
        public ResOfflineExp() {}
        
        private int _offlineExp;
        /// <summary>
        /// As an int, the value tops out at 2,147,483,647. The class has no wider type and no
        /// overflow check, so larger totals cannot be carried here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"offlineExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int offlineExp
        {
            get { return _offlineExp; }
            set { _offlineExp = value; }
        }
        private pb::IExtension extensionObject;
        
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101215)]
            eMsgID = 1101215
        }
        
        /// <summary>
        /// Returns the unknown-field store, creating it only when asked.
        /// </summary>
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
