/*
 * A protobuf-net message carrying grid dimensions as two required ints and two required floats,
 * plus four repeated int or bool fields. The tag numbers 1 to 8 fix the wire layout, so
 * renumbering would break reading data encoded earlier. The extension object holds fields this
 * class does not declare, so they survive a round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  [global::System.Serializable, ProtoContract(Name=@"MapGrid")]
  public class MapGrid : global::ProtoBuf.IExtensible
  {
    public MapGrid() {}
    
    private int _xNum;
    /// <summary>
    /// TwosComplement writes a plain varint, so a negative count costs ten bytes on the wire.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"xNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int xNum
    {
      get { return _xNum; }
      set { _xNum = value; }
    }
    private int _yNum;
    [ProtoMember(2, IsRequired = true, Name=@"yNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int yNum
    {
      get { return _yNum; }
      set { _yNum = value; }
    }
    private float _xGridSize;
    /// <summary>
    /// FixedSize writes the float as four raw bytes.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"xGridSize", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float xGridSize
    {
      get { return _xGridSize; }
      set { _xGridSize = value; }
    }
    private float _yGridSize;
    [ProtoMember(4, IsRequired = true, Name=@"yGridSize", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float yGridSize
    {
      get { return _yGridSize; }
      set { _yGridSize = value; }
    }
    /// <summary>
    /// The property has no setter, so deserializing appends into this existing list instead of
    /// replacing it. An empty list writes nothing.
    /// </summary>
    private readonly List<int> _barricadesType = new List<int>();
    [ProtoMember(5, Name=@"barricadesType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> barricadesType
    {
      get { return _barricadesType; }
    }
  
    /// <summary>
    /// No packed option is set, so each bool is written with its own tag.
    /// </summary>
    private readonly List<bool> _isLucency = new List<bool>();
    [ProtoMember(6, Name=@"isLucency", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<bool> isLucency
    {
      get { return _isLucency; }
    }
  
    private readonly List<bool> _isSafety = new List<bool>();
    [ProtoMember(7, Name=@"isSafety", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<bool> isSafety
    {
      get { return _isSafety; }
    }
  
    private readonly List<bool> _isBubblePoint = new List<bool>();
    [ProtoMember(8, Name=@"isBubblePoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<bool> isBubblePoint
    {
      get { return _isBubblePoint; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
