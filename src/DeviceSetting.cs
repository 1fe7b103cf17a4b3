/*
 * On Android, lowers the render resolution while keeping the screen's aspect ratio; other
 * platforms are left untouched. Initialize runs ResetScreenSize once. ResetScreenSize computes the
 * size only while a stored dimension is still zero, then applies the stored size on every call, so
 * a later call can restore it.
 */
using UnityEngine;

public class DeviceSetting
{
    private static DeviceSetting instance;

    private int m_scrWid;
    private int m_scrHei;

    public DeviceSetting() { }

    public static DeviceSetting Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new DeviceSetting();
            }
            return instance;
        }
    }

    public bool Inited
    {
        get;
        private set;
    }

    public void Initialize()
    {
        if (!Inited)
        {
            Inited = true;
            ResetScreenSize();
        }
    }

    public void ResetScreenSize()
    {
        if(Application.platform == RuntimePlatform.Android)
        {
            if(m_scrWid == 0 || m_scrHei == 0)
            {
                m_scrHei = Screen.height;
                // For a 2340x1080 screen, the height is capped to 720. The floor below is 1080/1.5
                // = 720, so it stays 720, and the width becomes 2340/1080*720 = 1560.
                if(Screen.height > 720)
                {
                    m_scrHei = 720;
                }
                else if(Screen.width > 640)
                {
                    m_scrHei = 640;
                }

                // This floor keeps the height at least two-thirds of the native height.
                if(m_scrHei < Screen.height / 1.5)
                {
                    m_scrHei = (int)(Screen.height / 1.5f);
                }
                m_scrWid = (int)((float)Screen.width / Screen.height * m_scrHei);

                Debuger.Log("Screen Size:", Screen.width, Screen.height, "-->", m_scrWid, m_scrHei);
            }
            // Fullscreen at 45 Hz.
            Screen.SetResolution(m_scrWid, m_scrHei, true, 45);
        }
    }
}
