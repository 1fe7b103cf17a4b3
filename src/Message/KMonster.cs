/*
 * Describes a monster as a KAttacker plus a required templateid and an optional targetId. It
 * travels in the monster list of ResAddScreEntityList.
 */
using System;
using ProtoBuf;

namespace Message
{
	[Serializable, ProtoContract(Name="KMonster")]
	public class KMonster : IExtensible
	{
		
		private KAttacker _kAttacker;
		[ProtoMember(1, IsRequired = true, Name="kAttacker", DataFormat = DataFormat.Default)]
		public KAttacker kAttacker
		{
			get { return _kAttacker; }
			set { _kAttacker = value; }
		}
		private int _templateid;
		[ProtoMember(2, IsRequired = true, Name="templateid", DataFormat = DataFormat.TwosComplement)]
		public int templateid
		{
			get { return _templateid; }
			set { _templateid = value; }
		}
		private int _targetId;
		/// <summary>
		/// IsRequired is false and the default is 0, so a targetId of 0 is not written. A message
		/// without tag 3 decodes to 0, so 0 cannot be told apart from absent.
		/// </summary>
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name="targetId", DataFormat = DataFormat.TwosComplement)]
		public int targetId
		{
			get { return _targetId; }
			set { _targetId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
