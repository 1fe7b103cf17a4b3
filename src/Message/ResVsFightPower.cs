/*
 * Holds two lists of PartFightPower entries, selfInfos and otherInfos, as repeated protobuf-net
 * fields 1 and 2 under MsgID 1101211. Nothing here matches entries between the two lists by part
 * or requires the lists to have equal lengths.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;

namespace Message
{
    #region Messages

    [global::ProtoBuf.ProtoContract(Name=@"ResVsFightPower")]
    [global::System.Serializable]
    public class ResVsFightPower : pb::IExtensible
    {
        public ResVsFightPower() {}
        
        /// <summary>
        /// Both lists are readonly and created up front, so they are never null. Decoding adds each
        /// embedded PartFightPower to the existing list, and an empty list writes no bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PartFightPower> _selfInfos = new global::System.Collections.Generic.List<PartFightPower>();
        [global::ProtoBuf.ProtoMember(1, Name=@"selfInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PartFightPower> selfInfos
        {
            get { return _selfInfos; }
        }
  
        /// <summary>
        /// otherInfos follows the same rules, and its entries keep their wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PartFightPower> _otherInfos = new global::System.Collections.Generic.List<PartFightPower>();
        [global::ProtoBuf.ProtoMember(2, Name=@"otherInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PartFightPower> otherInfos
        {
            get { return _otherInfos; }
        }
        private pb::IExtension extensionObject;
        
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101211)]
            eMsgID = 1101211
        }
        
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
