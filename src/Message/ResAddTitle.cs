/*
 * Holds a titleId, an isAdd flag and an optional pastTime string as a protobuf-net message tagged
 * by MsgID 1101112. The first two fields are required and always written, whether the id is zero
 * or the flag is false.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::ProtoBuf;
using System;
using System.ComponentModel;

namespace Message
{
    #region Messages

    [global::ProtoBuf.ProtoContract(Name=@"ResAddTitle")]
    [global::System.Serializable]
    public class ResAddTitle : pb::IExtensible
    {
        public ResAddTitle() {}
        
        private int _titleId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int titleId
        {
            get { return _titleId; }
            set { _titleId = value; }
        }
        private bool _isAdd;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isAdd", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isAdd
        {
            get { return _isAdd; }
            set { _isAdd = value; }
        }
        /// <summary>
        /// pastTime starts as an empty string and is marked optional with DefaultValue("").
        /// protobuf-net therefore skips writing it while it equals "", and a reader that finds no
        /// field 3 keeps the empty string instead of getting null.
        /// </summary>
        private string _pastTime = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pastTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string pastTime
        {
            get { return _pastTime; }
            set { _pastTime = value; }
        }
        private pb::IExtension extensionObject;
        
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101112)]
            eMsgID = 1101112
        }
        
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
