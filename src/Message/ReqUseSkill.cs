/*
 * Defines a protobuf-net message with three required fields, plus the MsgID number: the skillID
 * string at tag 1, the selectTarget int at tag 2 and the dir KVector3 at tag 3. The fields are set
 * independently and written in tag order.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Request to use a skill on a selected target in a direction.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ReqUseSkill")]
  [System.Serializable]
  public class ReqUseSkill : IExtensible
  {
    public ReqUseSkill() {}
    private string _skillID;
    /// <summary>
    /// skillID is a string, not a number, so it is written length-prefixed rather than as a varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"skillID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string skillID
    {
        get {
            return _skillID;
        }
        set {
            _skillID = value;
        }
    }

    private int _selectTarget;
    /// <summary>
    /// selectTarget is a varint under TwosComplement. Because the field is required, 0 still goes
    /// out, and a negative value takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"selectTarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int selectTarget
    {
        get {
            return _selectTarget;
        }
        set {
            _selectTarget = value;
        }
    }

    private KVector3 _dir;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"dir", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public KVector3 dir
    {
        get {
            return _dir;
        }
        set {
            _dir = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1032101)]
        eMsgID = 1032101
    }

  }
}
