/*
 * Carries three required int fields, entityId, lineId and mapId, which protobuf-net writes as
 * varints in field order 1 to 3. The message's numeric id is in MsgID.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// An escort started: the escorted entity, its line and its map.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResStartEscort")]
  [System.Serializable]
  public class ResStartEscort : IExtensible
  {
    public ResStartEscort() {}
    private int _entityId;
    /// <summary>
    /// Key byte 0x08. IsRequired makes protobuf-net write the value even when it is 0.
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

    private int _lineId;
    /// <summary>
    /// Key byte 0x10, so lineId 2 goes out as 0x10, 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"lineId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lineId
    {
        get {
            return _lineId;
        }
        set {
            _lineId = value;
        }
    }

    private int _mapId;
    /// <summary>
    /// Key byte 0x18. A full message with entityId 1, lineId 2 and mapId 3 is the six bytes 08 01
    /// 10 02 18 03.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapId
    {
        get {
            return _mapId;
        }
        set {
            _mapId = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1151102)]
        eMsgID = 1151102
    }

  }
}
