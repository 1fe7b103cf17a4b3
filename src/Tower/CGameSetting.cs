/*
 * Persisted player options. Each Setting pairs a PlayerPrefs key with a default whose type decides
 * how the stored string is parsed. Writes through Value are saved at once and apply sound changes
 * for the two sound on/off keys. The singleton builds every Setting in its constructor, so stored
 * values are read once, on the first GetInstance. Reset restores only the gameplay automation
 * options and leaves the sound and performance options untouched.
 */
using System;
using UnityEngine;

namespace Tower
{
    public class CGameSetting
    {
        public class Setting {
            string m_key = string.Empty;
            object t_value;
            public Setting(string key, object defaultValue) {
                m_key = key;
                // A missing or empty stored string means the default is used. For an int default
                // the text is parsed as a float and truncated, so "80" gives 80 and "80.7" gives
                // 80. A default of any other type leaves the value null when something is stored,
                // and unparsable text throws.
                string str = PlayerPrefs.GetString(key, null);
                if (string.IsNullOrEmpty(str))
                {
                    t_value = defaultValue;
                }
                else
                {
                    if (defaultValue is int)
                    {
                        t_value = (int)float.Parse(str);
                    }
                    else if (defaultValue is float)
                    {
                        t_value = float.Parse(str);
                    }
                    else if (defaultValue is bool)
                    {
                        t_value = bool.Parse(str);
                    }
                    else if (defaultValue is string)
                    {
                        t_value = str;
                    }
                }
            }
            public object Value {
                // Side effects run only when the new object differs from the held one. Turning
                // music off stops music sounds and turning it on restarts the map BGM; turning
                // effects off stops effect sounds. The value is saved with ToString, for example
                // true as "True", which bool.Parse reads back.
                set {
                    if (t_value != value) {
                        t_value = value;
                        if (m_key == "SndMusicOn") {
                            if (!(bool)value) {
                                CAudioManager.GetInstance().StopAllType(SndTypeMusic.SndTypeMusic);
                            } else {
                                CMap.GetInstance().PlayBGM();
                            }
                        }
                        if (m_key == "SndEffectOn" && !((bool)value)) {
                            CAudioManager.GetInstance().StopAllType(SndTypeMusic.SndTypeEffect);
                        }
                        PlayerPrefs.SetString(m_key, value.ToString());
                        PlayerPrefs.Save();
                    }
                }
                get {
                    return t_value;
                }
            }
            [LuaInterface.NoToLua]
            public T GetValue<T>() {
                // Returns the stored object when it already is T. Otherwise it converts for int
                // and float targets, so an int 80 read as float gives 80f, and for any other
                // target it casts directly, which throws when the types don't match.
                if (t_value is T) {
                    return (T)t_value;
                }
                object o = null;
                Type tType = typeof(T);
                if (tType == typeof(int)) {
                    o = Convert.ToInt32(t_value);
                }
                else if (tType == typeof(float)) {
                    o = Convert.ToSingle(t_value);
                }
                if (null != o) {
                    return (T)o;
                }
                return (T)t_value;
            }
        }

        private static CGameSetting m_instance = null;

        public Setting SndMusicOn = null;
        public Setting SndMusicVolume = null;
        public Setting SndEffectOn = null;
        public Setting SndEffectVolume = null;

        public Setting AutoBuyBlood = null;

        public Setting AutoUseBlood = null;

        public Setting UseBigBlood = null;
        public Setting UseBloodPercent = null;

        public Setting AutoTransfer = null;
        public Setting AutoTransferPercent = null;

        public Setting AutoRevive = null;
        public Setting AvoidBoss = null;
        public Setting AutoPickUp = null;
        public Setting WelcomeWndOn = null;

        public Setting XingNeng = null;

        public Setting XN_Wanjia = null;

        public Setting XN_Guaiwu = null;

        private CGameSetting()
        {

            AutoBuyBlood = new Setting("AutoBuyBlood", true);

            AutoUseBlood = new Setting("AutoUseBlood", true);

            UseBigBlood = new Setting("UseBigBlood", true);
            UseBloodPercent = new Setting("UseBloodPercent", 80);

            AutoTransfer = new Setting("AutoTransfer", false);
            AutoTransferPercent = new Setting("AutoTransferPercent", 80);

            AutoRevive = new Setting("AutoRevive", false);
            AvoidBoss = new Setting("AvoidBoss", false);
            AutoPickUp = new Setting("AutoPickUp", 1);
            SndMusicOn = new Setting("SndMusicOn", true);
            SndMusicVolume = new Setting("SndMusicVolume", 0.8f);
            SndEffectOn = new Setting("SndEffectOn", true);
            SndEffectVolume = new Setting("SndEffectVolume", 0.8f);

            // Performance level; CEntityDisplaySetting uses it as the key of its display config
            // row.
            XingNeng = new Setting("XingNeng", 2);

            XN_Guaiwu = new Setting("XN_Guaiwu", false);

            XN_Wanjia = new Setting("XN_Wanjia", false);
        }

        public static CGameSetting GetInstance()
        {
            if (null == m_instance)
            {
                m_instance = new CGameSetting();
            }
            return m_instance;
        }
        
        /// <summary>
        /// Each assignment goes through Value, so each one saves to PlayerPrefs.
        /// </summary>
        public void Reset() {
            AutoBuyBlood.Value = true;
            AutoUseBlood.Value = true;
            UseBigBlood.Value = true;
            UseBloodPercent.Value = 80;
            AutoTransfer.Value = false;
            AutoTransferPercent.Value = 80;
            AutoRevive.Value = false;
            AvoidBoss.Value = false;
            AutoPickUp.Value = 1;
        }
    }
}
