/*
 * Carries a single required string, time, as protobuf-net field 1 under MsgID 1101161.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::ProtoBuf;
using System;

namespace Message
{
    #region Messages

    [global::ProtoBuf.ProtoContract(Name=@"ResSilent")]
    [global::System.Serializable]
    public class ResSilent : pb::IExtensible
    {
        public ResSilent() {}
        
        private string _time;
        /// <summary>
        /// time is text, not a number or DateTime, so this class does no parsing or range check.
        /// Its format is agreed between writer and reader, just as with the pastTime string in
        /// ResAddTitle.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string time
        {
            get { return _time; }
            set { _time = value; }
        }
        private pb::IExtension extensionObject;
        
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101161)]
            eMsgID = 1101161
        }
        
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
