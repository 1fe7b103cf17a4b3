/*
 * Device-id lookup: the base returns a fixed non-mobile text, and the Android subclass calls
 * getUniqueDeviceId through quicksdk.AndroidCallObject.
 */
using UnityEngine;

public class SystemUtilImpl {
    public virtual string  getUniqueDeviceId()
    {
        return "not_a_moblie_phone!";
    }
}

public class SystemUtilImplAndroid : SystemUtilImpl
{
    public override  string getUniqueDeviceId()
    {
        return quicksdk.AndroidCallObject.Singleton.AndroidCallMethod<string>("getUniqueDeviceId");
    }
}
