/*
 * Defines a response made of an entity id and a string parameter, both required. The id goes out
 * as a tag-1 varint and the parameter as a tag-2 length-prefixed UTF-8 string that this class
 * never interprets. The MsgID value is 1031103.
 */
using System;
using ProtoBuf;

namespace Message
{
  [global::ProtoBuf.ProtoContract(Name = @"ResComa")]
  [System.Serializable]
  public class ResComa : IExtensible
  {
    public ResComa() {}
    private int _entityId;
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

    private string _comaParam;
    /// <summary>
    /// The class only stores and transfers the string; any parsing of its content happens
    /// elsewhere.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"comaParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string comaParam
    {
        get {
            return _comaParam;
        }
        set {
            _comaParam = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1031103)]
        eMsgID = 1031103
    }
    

  }
}
