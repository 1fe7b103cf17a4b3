/*
 * Gets the iOS device id from a native function linked into the app binary.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class SystemUtilImplIOS : SystemUtilImpl
{
	[DllImport ("__Internal")]
	public static extern string getUniqueIOSDeviceId();
	public override string  getUniqueDeviceId()
	{
		return getUniqueIOSDeviceId();
	}
}
