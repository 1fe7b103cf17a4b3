/*
 * Pairs a part number with a fightPower value as a protobuf-net message of two required signed
 * integers, tags 1 and 2. It has no MsgID enum of its own; ResVsFightPower holds lists of it.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::ProtoBuf;
using System;

namespace Message
{
    #region Messages

    [global::ProtoBuf.ProtoContract(Name=@"PartFightPower")]
    [global::System.Serializable]
    public class PartFightPower : pb::IExtensible
    {
        public PartFightPower() {}
        
        private int _part;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"part", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int part
        {
            get { return _part; }
            set { _part = value; }
        }
        private int _fightPower;
        /// <summary>
        /// Both fields use two's-complement varints, so a negative fightPower is still carried
        /// intact, though it takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"fightPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fightPower
        {
            get { return _fightPower; }
            set { _fightPower = value; }
        }
        private pb::IExtension extensionObject;
        
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
