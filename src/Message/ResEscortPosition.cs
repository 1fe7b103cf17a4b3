/*
 * Defines a protobuf-net message with two required floats, x at tag 1 and z at tag 2, plus the
 * MsgID number. No y field is carried.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Where the escorted entity is, on the ground plane (x and z).
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ResEscortPosition")]
  [System.Serializable]
  public class ResEscortPosition : IExtensible
  {
    public ResEscortPosition() {}
    private float _x;
    /// <summary>
    /// Each float is FixedSize: four raw bytes after a one-byte tag. Since both fields are
    /// required, the two always make ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float x
    {
        get {
            return _x;
        }
        set {
            _x = value;
        }
    }

    private float _z;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float z
    {
        get {
            return _z;
        }
        set {
            _z = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1151106)]
        eMsgID = 1151106
    }

  }
}
