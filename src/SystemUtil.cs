using UnityEngine;
using YIMEngine;

public class SystemUtil
{
    private SystemUtilImpl impl;

    private static SystemUtil instance;

    private SystemUtil()
    {
#if UNITY_ANDROID
        impl = new SystemUtilImplAndroid();
#elif UNITY_IOS
        impl = new SystemUtilImplIOS();
#endif
    }

    public static SystemUtil Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new SystemUtil();
            }
            return instance;
        }
    }


    public string getUniqueDeviceId()
    {
        return impl.getUniqueDeviceId();
    } 
}
