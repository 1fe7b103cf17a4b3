/*
 * Defines the chat record KChatData and the ResReceiveData response that wraps one such record
 * with an optional integer. KChatData mixes required fields, always written, with optional fields
 * that carry a DefaultValue; protobuf-net skips an optional field whose value equals that default.
 * When the field is absent on read, the property keeps whatever its initializer set. For that
 * reason each optional field's initializer has to match its DefaultValue; otherwise a value the
 * sender left out decodes as something the sender never had. ResReceiveData nests the record as a
 * length-prefixed sub-message under tag 1.
 */
using System;
using ProtoBuf;
namespace Message
{
  /// <summary>
  /// Chat payload of 25 tagged fields. Tags 1 to 8, 11, 15 and 24 are required; the rest are
  /// optional and fall back to their initializers when absent.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"KChatData")]
  [System.Serializable]
  public class KChatData : IExtensible
  {
    public KChatData() {}
    private string _senderId;
          /// <summary>
          /// Required strings are length-prefixed UTF-8 and written whenever set, even when empty.
          /// </summary>
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"senderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public string senderId
          {
              get {
                  return _senderId;
              }
              set {
                  _senderId = value;
              }
          }

      private string _name;
          [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public string name
          {
              get {
                  return _name;
              }
              set {
                  _name = value;
              }
          }

      private int _occupation;
          /// <summary>
          /// Required ints such as occupation, vipLevel, fashionType and channel are written even
          /// at 0, so a reader always sees an explicit value.
          /// </summary>
          [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int occupation
          {
              get {
                  return _occupation;
              }
              set {
                  _occupation = value;
              }
          }

      private int _vipLevel;
          [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int vipLevel
          {
              get {
                  return _vipLevel;
              }
              set {
                  _vipLevel = value;
              }
          }

      private int _fashionType;
          [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"fashionType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int fashionType
          {
              get {
                  return _fashionType;
              }
              set {
                  _fashionType = value;
              }
          }

      private int _channel;
          [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int channel
          {
              get {
                  return _channel;
              }
              set {
                  _channel = value;
              }
          }

      private string _receiverId;
          [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"receiverId", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public string receiverId
          {
              get {
                  return _receiverId;
              }
              set {
                  _receiverId = value;
              }
          }

      private int _msgType;
          [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"msgType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int msgType
          {
              get {
                  return _msgType;
              }
              set {
                  _msgType = value;
              }
          }

      /// <summary>
      /// Initializer "" matches DefaultValue(""), so an empty string is not sent and an absent tag
      /// 9 reads back as "".
      /// </summary>
      private string _strContent = "";
          [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"strContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
          [global::System.ComponentModel.DefaultValue("")]
          public string strContent
          {
              get {
                  return _strContent;
              }
              set {
                  _strContent = value;
              }
          }

      /// <summary>
      /// A null array writes nothing, and when tag 10 is absent the property stays null; a
      /// DefaultValue given as a null string fits a byte[] property.
      /// </summary>
      private byte[] _bytesContent;
          [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"bytesContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
          [global::System.ComponentModel.DefaultValue((string)null)]
          public byte[] bytesContent
          {
              get {
                  return _bytesContent;
              }
              set {
                  _bytesContent = value;
              }
          }

      private bool _isMarquee;
          /// <summary>
          /// Required, so false is written explicitly.
          /// </summary>
          [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"isMarquee", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public bool isMarquee
          {
              get {
                  return _isMarquee;
              }
              set {
                  _isMarquee = value;
              }
          }

      private string _strMarqueeContent = "";
          [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"strMarqueeContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
          [global::System.ComponentModel.DefaultValue("")]
          public string strMarqueeContent
          {
              get {
                  return _strMarqueeContent;
              }
              set {
                  _strMarqueeContent = value;
              }
          }

      /// <summary>
      /// Default is 1, not 0: a marqueeType of 1 is left off the wire and an absent tag reads back
      /// as 1, while 0 is sent explicitly.
      /// </summary>
      private int _marqueeType = (int)1;
          [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"marqueeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          [global::System.ComponentModel.DefaultValue((int)1)]
          public int marqueeType
          {
              get {
                  return _marqueeType;
              }
              set {
                  _marqueeType = value;
              }
          }

      /// <summary>
      /// Same pattern as marqueeType: the value 1 is omitted and restored from the initializer on
      /// read, and any other value, including 0, is written.
      /// </summary>
      private int _location = (int)1;
          [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"location", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          [global::System.ComponentModel.DefaultValue((int)1)]
          public int location
          {
              get {
                  return _location;
              }
              set {
                  _location = value;
              }
          }

      private int _level;
          [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int level
          {
              get {
                  return _level;
              }
              set {
                  _level = value;
              }
          }

      /// <summary>
      /// Defaults to true, so only false goes on the wire; a missing tag 16 reads back as true, not
      /// false.
      /// </summary>
      private bool _isRichText = true;
          [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"isRichText", DataFormat = global::ProtoBuf.DataFormat.Default)]
          [global::System.ComponentModel.DefaultValue(true)]
          public bool isRichText
          {
              get {
                  return _isRichText;
              }
              set {
                  _isRichText = value;
              }
          }

      /// <summary>
      /// -1 is the default and is omitted. That matters under TwosComplement, where -1 would
      /// otherwise cost a ten-byte varint. Any other value, 0 included, is written.
      /// </summary>
      private int _IconType = -1;
          [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"IconType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          [global::System.ComponentModel.DefaultValue(-1)]
          public int IconType
          {
              get {
                  return _IconType;
              }
              set {
                  _IconType = value;
              }
          }

      private int _broadcast;
          /// <summary>
          /// broadcast, effectId and guildJob all default to 0: zero is omitted and an absent tag
          /// reads back as 0.
          /// </summary>
          [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"broadcast", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          [global::System.ComponentModel.DefaultValue(default(int))]
          public int broadcast
          {
              get {
                  return _broadcast;
              }
              set {
                  _broadcast = value;
              }
          }

      private int _effectId;
          [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"effectId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          [global::System.ComponentModel.DefaultValue(default(int))]
          public int effectId
          {
              get {
                  return _effectId;
              }
              set {
                  _effectId = value;
              }
          }

      private int _guildJob;
          [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"guildJob", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          [global::System.ComponentModel.DefaultValue(default(int))]
          public int guildJob
          {
              get {
                  return _guildJob;
              }
              set {
                  _guildJob = value;
              }
          }

      private ulong _requestID;
          /// <summary>
          /// An unsigned 64-bit varint: 0 is omitted, and even the largest ulong fits in ten bytes.
          /// </summary>
          [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"requestID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          [global::System.ComponentModel.DefaultValue(default(ulong))]
          public ulong requestID
          {
              get {
                  return _requestID;
              }
              set {
                  _requestID = value;
              }
          }

      private string _voicePath = "";
          /// <summary>
          /// Empty path is the default and is not sent; an absent tag 22 gives "" rather than null.
          /// </summary>
          [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"voicePath", DataFormat = global::ProtoBuf.DataFormat.Default)]
          [global::System.ComponentModel.DefaultValue("")]
          public string voicePath
          {
              get {
                  return _voicePath;
              }
              set {
                  _voicePath = value;
              }
          }

      private int _voiceTime = (int)0;
          /// <summary>
          /// The explicit 0 initializer matches DefaultValue(0), so zero is omitted and absence
          /// reads back as zero.
          /// </summary>
          [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"voiceTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          [global::System.ComponentModel.DefaultValue((int)0)]
          public int voiceTime
          {
              get {
                  return _voiceTime;
              }
              set {
                  _voiceTime = value;
              }
          }

      private bool _isShowMsg;
          /// <summary>
          /// Required, so false is still written; this sits among optional neighbours.
          /// </summary>
          [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"isShowMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public bool isShowMsg
          {
              get {
                  return _isShowMsg;
              }
              set {
                  _isShowMsg = value;
              }
          }

      private string _receiverName = "";
          /// <summary>
          /// Empty name is omitted and restored as "" on read.
          /// </summary>
          [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"receiverName", DataFormat = global::ProtoBuf.DataFormat.Default)]
          [global::System.ComponentModel.DefaultValue("")]
          public string receiverName
          {
              get {
                  return _receiverName;
              }
              set {
                  _receiverName = value;
              }
          }
    /// <summary>
    /// Store for unknown chat-record fields, created only on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wrapper response whose only required content is one chat record; the record's own required and
  /// optional rules apply inside it.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResReceiveData")]
  [System.Serializable]
  public class ResReceiveData : IExtensible
  {
    public ResReceiveData() {}
    private KChatData _data;
		/// <summary>
		/// Nested message written length-prefixed under tag 1; its inner fields follow KChatData's
		/// tag numbers.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public KChatData data
		{
			get { return _data; }
			set { _data = value; }
		}
    private int _entity;
		/// <summary>
		/// Optional with default 0, so entity 0 is never sent and a missing tag 2 reads back as 0;
		/// a reader can't tell "sent as 0" from "not sent".
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"entity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int entity
		{
			get { return _entity; }
			set { _entity = value; }
		}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1141101)]
      eMsgID = 1141101
    }
  
  }
}
