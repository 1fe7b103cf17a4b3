/*
 * Describes one player's list entry as a protobuf-net contract of seven fields tagged 1 to 7, each
 * a plain property over a private backing field with no checks. Strings use the default
 * length-prefixed encoding, and ints use TwosComplement, a plain varint. The extension object
 * holds fields this contract does not know, so they survive a decode and re-encode instead of
 * being dropped.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// One player in the friend, stranger, black and apply lists. offlineTime is a millisecond time
  /// stamp sent as text, which EntityToLuaTools.CalculateDelta parses.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"FriendData")]
  [System.Serializable]
  public class FriendData : IExtensible
  {
    /// <summary>
    /// Until they are set or deserialized, the strings stay null and the ints stay zero.
    /// </summary>
    public FriendData() {}
    private string _roleId;
    /// <summary>
    /// IsRequired makes the serializer write the field even when it holds its default value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string roleId
    {
        get {
            return _roleId;
        }
        set {
            _roleId = value;
        }
    }

    private string _roleName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string roleName
    {
        get {
            return _roleName;
        }
        set {
            _roleName = value;
        }
    }

    private int _profession;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"profession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int profession
    {
        get {
            return _profession;
        }
        set {
            _profession = value;
        }
    }

    private int _transLevel;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"transLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int transLevel
    {
        get {
            return _transLevel;
        }
        set {
            _transLevel = value;
        }
    }

    private int _level;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
        get {
            return _level;
        }
        set {
            _level = value;
        }
    }

    private int _onlineState;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"onlineState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int onlineState
    {
        get {
            return _onlineState;
        }
        set {
            _onlineState = value;
        }
    }

    /// <summary>
    /// Kept as text, so an empty or non-numeric value still deserializes without error.
    /// </summary>
    private string _offlineTime;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"offlineTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string offlineTime
    {
        get {
            return _offlineTime;
        }
        set {
            _offlineTime = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// With createIfMissing false this returns the stored extension or null; with true it creates
    /// one in extensionObject on first use and returns it.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

  }
}
