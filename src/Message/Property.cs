using System;
using ProtoBuf;

namespace Message
{
	/// <summary>
	/// One property value of an entity: the property type, the kind of value (base, percent...) and the value.
	/// </summary>
	[Serializable, ProtoContract(Name="Property")]
	public class Property : IExtensible
	{
		private int _type;
		[ProtoMember(1, IsRequired = true, Name="type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _valueType;
		[ProtoMember(2, IsRequired = true, Name="valueType", DataFormat = DataFormat.TwosComplement)]
		public int valueType
		{
			get { return _valueType; }
			set { _valueType = value; }
		}
		private float _value;
		[ProtoMember(3, IsRequired = true, Name="value", DataFormat = DataFormat.FixedSize)]
		public float value
		{
			get { return _value; }
			set { _value = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
