/*
 * Carries a list of role ids and one required bool as a protobuf-net contract. roleIds is
 * read-only and starts empty, so entries are added to it rather than assigned. Each id is written
 * as a repeated tag 1 string, and an empty list writes nothing.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Accepts or refuses friend applications from the listed roles.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ReqHandleApply")]
  [System.Serializable]
  public class ReqHandleApply : IExtensible
  {
    public ReqHandleApply() {}
    private readonly global::System.Collections.Generic.List<string> _roleIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name = @"roleIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> roleIds
    {
        get {
            return _roleIds;
        }
    }

    /// <summary>
    /// One isApply value covers every id in the list at once; because IsRequired is set, false is
    /// still written.
    /// </summary>
    private bool _isApply;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isApply", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isApply
    {
        get {
            return _isApply;
        }
        set {
            _isApply = value;
        }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
        
        [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1242104)]
        eMsgID = 1242104
    }

  }
}
