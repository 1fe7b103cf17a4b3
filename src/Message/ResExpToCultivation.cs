/*
 * Holds one required signed integer, times, as protobuf-net field 1, with its nested MsgID enum
 * fixed at 1101114.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::ProtoBuf;
using System;

namespace Message
{
    #region Messages

    [global::ProtoBuf.ProtoContract(Name=@"ResExpToCultivation")]
    [global::System.Serializable]
    public class ResExpToCultivation : pb::IExtensible
    {
        public ResExpToCultivation() {}
        
        private int _times;
        /// <summary>
        /// No lower bound is enforced. Zero is still written because the field is required, and a
        /// negative count round-trips unchanged as a ten-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int times
        {
            get { return _times; }
            set { _times = value; }
        }
        private pb::IExtension extensionObject;
        
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101114)]
            eMsgID = 1101114
        }
        
        /// <summary>
        /// Lazily creates the unknown-field store only on request.
        /// </summary>
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
