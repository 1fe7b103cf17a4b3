/*
 * Wraps one required signed integer, value, in a protobuf-net message identified by the nested
 * MsgID constant 1101108.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::ProtoBuf;
using System;

namespace Message
{
    #region Messages

    [global::ProtoBuf.ProtoContract(Name=@"ResAddSkillExp")]
    [global::System.Serializable]
    public class ResAddSkillExp : pb::IExtensible
    {
        public ResAddSkillExp() {}
        
        private int _value;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int value
        {
            get { return _value; }
            // In this setter, the bare word value is the accessor's implicit parameter, not the
            // property. The assignment therefore stores the incoming number rather than reading
            // the property back.
            set { _value = value; }
        }
        private pb::IExtension extensionObject;
        
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101108)]
            eMsgID = 1101108
        }
        
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
