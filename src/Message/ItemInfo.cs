/*
 * Describes one item entry as a protobuf-net message of thirteen required fields numbered 1 to 13:
 * eleven signed integers and two strings, priceIncrement and title. Each property is a plain
 * get/set over a private backing field, with no validation or derived values, so any range rules
 * belong to the code that fills or reads it. Unlike most classes here, it declares no MsgID enum.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::ProtoBuf;
using System;

namespace Message
{
    #region Messages

    [global::ProtoBuf.ProtoContract(Name=@"ItemInfo")]
    [global::System.Serializable]
    public class ItemInfo : pb::IExtensible
    {
        public ItemInfo() {}
        
        private int _id;
        /// <summary>
        /// This is wire tag 1. The numbers in these attributes, not the property names, identify
        /// fields in the encoded bytes, so renumbering or reusing a number breaks decoding of data
        /// written with the old layout.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _limit;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int limit
        {
            get { return _limit; }
            set { _limit = value; }
        }
        private int _itemId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        private int _defaultPrice;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"defaultPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int defaultPrice
        {
            get { return _defaultPrice; }
            set { _defaultPrice = value; }
        }
        private int _discountPrice;
        /// <summary>
        /// discountPrice is an independent int beside defaultPrice. Nothing here checks that it is
        /// lower than defaultPrice or that it is non-negative.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"discountPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int discountPrice
        {
            get { return _discountPrice; }
            set { _discountPrice = value; }
        }
        private int _limitType;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"limitType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int limitType
        {
            get { return _limitType; }
            set { _limitType = value; }
        }
        private int _buyNum;
        /// <summary>
        /// No relation between buyNum and limit is enforced. A buyNum above limit encodes and
        /// decodes unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"buyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buyNum
        {
            get { return _buyNum; }
            set { _buyNum = value; }
        }
        private string _priceIncrement;
        /// <summary>
        /// priceIncrement is carried as text rather than a number, so any parsing into a value is
        /// left to the reader. DataFormat.Default is the plain length-prefixed string encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"priceIncrement", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string priceIncrement
        {
            get { return _priceIncrement; }
            set { _priceIncrement = value; }
        }
        private int _itemType;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"itemType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemType
        {
            get { return _itemType; }
            set { _itemType = value; }
        }
        private int _priceType;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"priceType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int priceType
        {
            get { return _priceType; }
            set { _priceType = value; }
        }
        private string _title;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        private int _flag;
        /// <summary>
        /// flag, and hasBuy below, are ints rather than bools, so values other than 0 and 1 pass
        /// through the wire unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int flag
        {
            get { return _flag; }
            set { _flag = value; }
        }
        private int _hasBuy;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"hasBuy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hasBuy
        {
            get { return _hasBuy; }
            set { _hasBuy = value; }
        }
        private pb::IExtension extensionObject;
        
        /// <summary>
        /// protobuf-net keeps fields with unknown tag numbers in extensionObject and creates that
        /// store only when createIfMissing is true. This lets such fields survive a decode followed
        /// by an encode.
        /// </summary>
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
