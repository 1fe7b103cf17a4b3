/*
 * Carries a single required float, value, in a protobuf-net message identified by MsgID 1101120.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::ProtoBuf;
using System;

namespace Message
{
    #region Messages

    [global::ProtoBuf.ProtoContract(Name=@"ResBuffChangeBlood")]
    [global::System.Serializable]
    public class ResBuffChangeBlood : pb::IExtensible
    {
        public ResBuffChangeBlood() {}
        
        private float _value;
        /// <summary>
        /// DataFormat.FixedSize writes the float as four little-endian bytes in IEEE 754 single
        /// precision. Fractions and negatives keep their exact bit pattern, so -12.5 round-trips as
        /// -12.5.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float value
        {
            get { return _value; }
            set { _value = value; }
        }
        private pb::IExtension extensionObject;
        
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101120)]
            eMsgID = 1101120
        }
        
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
