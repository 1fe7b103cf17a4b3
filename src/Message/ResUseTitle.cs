/*
 * Reports which title an entity now shows, as two required int fields, entityId and titleId, for
 * protobuf-net. The message's numeric id is in MsgID.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A player now shows another title.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResUseTitle")]
  [System.Serializable]
  public class ResUseTitle : IExtensible
  {
    public ResUseTitle() {}
    private int _entityId;
    /// <summary>
    /// Key byte 0x08. IsRequired writes the value even when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int entityId
    {
        get {
            return _entityId;
        }
        set {
            _entityId = value;
        }
    }

    private int _titleId;
    /// <summary>
    /// Key byte 0x10, so entityId 7 with titleId 200 encodes as 08 07 10 C8 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int titleId
    {
        get {
            return _titleId;
        }
        set {
            _titleId = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101111)]
        eMsgID = 1101111
    }

  }
}
