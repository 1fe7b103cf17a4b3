/*
 * Defines a response carrying an entity id, a required add-or-remove flag and a repeated list of
 * integer marks. The list is unpacked, so each element is written as its own tag-3 varint, and an
 * empty list writes nothing at all. The MsgID value is 1031104.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  [global::ProtoBuf.ProtoContract(Name = @"ResChangeMrak")]
  [System.Serializable]
  public class ResChangeMrak : IExtensible
  {
    public ResChangeMrak() {}
    private int _entityId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int entityId
		{
			get { return _entityId; }
			set { _entityId = value; }
		}
    private bool _isAddMark;
		/// <summary>
		/// Required, so false is still sent; a reader gets an explicit false rather than an absent
		/// field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isAddMark", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isAddMark
		{
			get { return _isAddMark; }
			set { _isAddMark = value; }
		}
    /// <summary>
    /// Getter-only and readonly, so protobuf-net adds decoded items into this existing list;
    /// decoding into an instance that already holds marks appends to them. Because the list is
    /// never null, callers can add to it without creating one first.
    /// </summary>
    private readonly List<int> _markList = new List<int>();
		[global::ProtoBuf.ProtoMember(3, Name = @"markList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> markList
		{
			get { return _markList; }
		}
  
    private global::ProtoBuf.IExtension extensionObject;
	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1031104)]
      eMsgID = 1031104
    }
  
  }
  
}
