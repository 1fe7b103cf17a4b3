/*
 * Describes one subject in 22 protobuf-net fields under MsgID 1101210. The fields are an equipment
 * string, a repeated list of skill strings, then name, level, transLevel, job, guild, a run of
 * signed stat integers, two fashion ints, and wing and mount strings. Every field except skills is
 * required and written even when zero. The properties are plain stores with no validation or
 * computed values.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;

namespace Message
{
    #region Messages

    [global::ProtoBuf.ProtoContract(Name=@"ResCheckOther")]
    [global::System.Serializable]
    public class ResCheckOther : pb::IExtensible
    {
        public ResCheckOther() {}
        
        /// <summary>
        /// equipment, wing and mount each arrive as a single string. This class does not parse
        /// them, so their inner format is a contract with whoever reads them.
        /// </summary>
        private string _equipment;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"equipment", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string equipment
        {
            get { return _equipment; }
            set { _equipment = value; }
        }
        /// <summary>
        /// skills is readonly and created with the object, so it is never null. protobuf-net fills
        /// it by calling Add for each field-2 entry it reads, so decoding into an instance that
        /// already holds skills appends to them rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _skills = new global::System.Collections.Generic.List<string>();
        /// <summary>
        /// Unlike the other members, field 2 has no IsRequired flag. An empty list writes nothing,
        /// and entries keep their order on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"skills", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> skills
        {
            // There is no setter, so callers change the contents through the returned list, for
            // example skills.Clear() followed by Add, never by assignment.
            get { return _skills; }
        }
  
        private string _name;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// level and transLevel are separate numbers, and nothing here ties one to the other.
        /// </summary>
        private int _level;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _transLevel;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"transLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int transLevel
        {
            get { return _transLevel; }
            set { _transLevel = value; }
        }
        private int _job;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int job
        {
            get { return _job; }
            set { _job = value; }
        }
        private string _guild;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"guild", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string guild
        {
            get { return _guild; }
            set { _guild = value; }
        }
        private int _evil;
        /// <summary>
        /// evil and the attack and defence pairs are plain signed ints. Nothing checks that attUp
        /// is at least attDown or that defUp is at least defDown.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"evil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int evil
        {
            get { return _evil; }
            set { _evil = value; }
        }
        private int _attUp;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"attUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attUp
        {
            get { return _attUp; }
            set { _attUp = value; }
        }
        private int _attDown;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"attDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attDown
        {
            get { return _attDown; }
            set { _attDown = value; }
        }
        private int _defUp;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"defUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int defUp
        {
            get { return _defUp; }
            set { _defUp = value; }
        }
        private int _defDown;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"defDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int defDown
        {
            get { return _defDown; }
            set { _defDown = value; }
        }
        private int _hit;
        /// <summary>
        /// hit, dodge, crit, toughness and luck (tags 13 to 17) are stored as given. Negative
        /// values are legal on the wire and cost ten bytes each as two's-complement varints.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hit
        {
            get { return _hit; }
            set { _hit = value; }
        }
        private int _dodge;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dodge
        {
            get { return _dodge; }
            set { _dodge = value; }
        }
        private int _crit;
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int crit
        {
            get { return _crit; }
            set { _crit = value; }
        }
        private int _toughness;
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"toughness", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int toughness
        {
            get { return _toughness; }
            set { _toughness = value; }
        }
        private int _luck;
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"luck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int luck
        {
            get { return _luck; }
            set { _luck = value; }
        }
        private int _fightPower;
        /// <summary>
        /// fightPower here is a single total. ResVsFightPower carries per-part values in
        /// PartFightPower entries instead, and no code here keeps the two consistent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"fightPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fightPower
        {
            get { return _fightPower; }
            set { _fightPower = value; }
        }
        private int _fashion1;
        /// <summary>
        /// fashion1 and fashion2 are two fixed int slots, tags 19 and 20, rather than a repeated
        /// field. Adding a third slot would need a new tag number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"fashion1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fashion1
        {
            get { return _fashion1; }
            set { _fashion1 = value; }
        }
        private int _fashion2;
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"fashion2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fashion2
        {
            get { return _fashion2; }
            set { _fashion2 = value; }
        }
        private string _wing;
        [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"wing", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string wing
        {
            get { return _wing; }
            set { _wing = value; }
        }
        private string _mount;
        [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"mount", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mount
        {
            get { return _mount; }
            set { _mount = value; }
        }
        private pb::IExtension extensionObject;
        
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101210)]
            eMsgID = 1101210
        }
        
        /// <summary>
        /// Returns the store for unknown fields, creating it only when createIfMissing is true, so
        /// fields this class does not declare survive a decode followed by an encode.
        /// </summary>
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
