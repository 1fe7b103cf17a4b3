/*
 * Pairs an exp value held as a string with a required integer rate, as protobuf-net fields 1 and 2
 * under MsgID 1101209.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::ProtoBuf;
using System;

namespace Message
{
    #region Messages

    [global::ProtoBuf.ProtoContract(Name=@"ResTotalBubbleExp")]
    [global::System.Serializable]
    public class ResTotalBubbleExp : pb::IExtensible
    {
        public ResTotalBubbleExp() {}
        
        private string _exp;
        /// <summary>
        /// exp is text rather than an int, so it can hold numbers beyond the 32-bit range that
        /// ResOfflineExp is limited to. Any conversion to a number is left to the reader.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private int _rate;
        /// <summary>
        /// rate is independent of exp, and no multiplication or scaling happens here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rate
        {
            get { return _rate; }
            set { _rate = value; }
        }
        private pb::IExtension extensionObject;
        
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101209)]
            eMsgID = 1101209
        }
        
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
