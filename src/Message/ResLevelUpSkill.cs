/*
 * Carries two required strings, oldSkill and newSkill, as protobuf-net fields 1 and 2, and is
 * identified through MsgID 1101107.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::ProtoBuf;
using System;

namespace Message
{
    #region Messages

    [global::ProtoBuf.ProtoContract(Name=@"ResLevelUpSkill")]
    [global::System.Serializable]
    public class ResLevelUpSkill : pb::IExtensible
    {
        public ResLevelUpSkill() {}
        
        private string _oldSkill;
        /// <summary>
        /// Both values are opaque strings to this class. It neither compares them nor requires them
        /// to differ, so the old and new values may be equal.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"oldSkill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string oldSkill
        {
            get { return _oldSkill; }
            set { _oldSkill = value; }
        }
        private string _newSkill;
        /// <summary>
        /// DataFormat.Default writes each value as a UTF-8 length-prefixed string.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"newSkill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string newSkill
        {
            get { return _newSkill; }
            set { _newSkill = value; }
        }
        private pb::IExtension extensionObject;
        
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101107)]
            eMsgID = 1101107
        }
        
        /// <summary>
        /// Returns, or creates on request, the unknown-field store.
        /// </summary>
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
