/*
 * Defines a client request made of a skill id string and two 3D points, together with the KVector3
 * point type it nests, all mapped to protobuf fields through protobuf-net attributes. On
 * serialization skillId goes out under tag 1, and startPos and endPos go out as length-prefixed
 * KVector3 sub-messages under tags 2 and 3. Each KVector3 in turn writes x, y and z as fixed
 * 4-byte floats. Unknown fields met while reading are kept in each object's extension store, so
 * they survive a read-then-write round trip.
 */
using System;
using ProtoBuf;

namespace Message
{
  [global::ProtoBuf.ProtoContract(Name = @"ReqDart")]
  [System.Serializable]
  public class ReqDart : IExtensible
  {
    public ReqDart() {}
    private string _skillId;
		/// <summary>
		/// Tag numbers, not property names, identify fields on the wire, so renumbering or reusing
		/// a tag breaks decoding against peers built with the old numbers. IsRequired makes the
		/// field always written instead of being skipped as a default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"skillId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string skillId
		{
			get { return _skillId; }
			set { _skillId = value; }
		}
    /// <summary>
    /// This refers to Message.KVector3 declared below, the type that ResUseSkill also uses.
    /// </summary>
    private KVector3 _startPos;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"startPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public KVector3 startPos
		{
			get { return _startPos; }
			set { _startPos = value; }
		}
    private KVector3 _endPos;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"endPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public KVector3 endPos
		{
			get { return _endPos; }
			set { _endPos = value; }
		}
  
    /// <summary>
    /// Lazily filled store for unrecognized fields: Extensible.GetExtensionObject creates it only
    /// when createIfMissing is true, and otherwise the field can stay null.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  
    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      
      /// <summary>
      /// The number appears in both the attribute and the member, and the two must stay equal.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1032107)]
      eMsgID = 1032107
    }
  
  }

    [global::ProtoBuf.ProtoContract(Name=@"KVector3")]
    [System.Serializable]
    public class KVector3 : IExtensible
    {
      public KVector3() {}
      private float _x;
          /// <summary>
          /// FixedSize stores each float in exactly 4 bytes whatever its value, so 0.5f and 1e30f
          /// cost the same.
          /// </summary>
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
          public float x
          {
              get {
                  return _x;
              }
              set {
                  _x = value;
              }
          }

      private float _y;
          [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
          public float y
          {
              get {
                  return _y;
              }
              set {
                  _y = value;
              }
          }

      private float _z;
          [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
          public float z
          {
              get {
                  return _z;
              }
              set {
                  _z = value;
              }
          }

      /// <summary>
      /// Same lazily created unknown-field store as in ReqDart, kept separately for every point
      /// instance.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
