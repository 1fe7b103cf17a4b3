/*
 * Holds one record of the t_wnd_sound table. LoadData reads three text values with ReadUTF into
 * t_wnd, t_open_snd and t_close_snd, in that order, and does nothing when given a null stream.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using Data.Beans;
using Data.Containers;

/**
 * t_wnd_sound
 *@date 2014/07/25 10:43:08
 */
namespace Data.Beans
{
    public class t_wnd_soundBean : BaseBin
    {
        //Fileds
        public String t_wnd
        {
            set;
            get;
        }

        public String t_open_snd
        {
            set;
            get;
        }

        public String t_close_snd
        {
            set;
            get;
        }


        /// <summary>
        /// @brief 动画效果
        /// </summary>
        public string t_effect{ set; get; }

        /// <summary>
        /// @brief 打开音效
        /// </summary>
        public string t_sound_open{ set; get; }

        /// <summary>
        /// @brief 关闭音效
        /// </summary>
        public string t_sound_close{ set; get; }

        /// <summary>
        /// @brief 按钮音效
        /// </summary>
        public string t_sound_btn{ set; get; }

        /// <summary>
        /// Each call consumes exactly three text values. The four summary-annotated properties are
        /// not read here, so loading leaves them null.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                t_wnd = dis.ReadUTF();
                t_open_snd = dis.ReadUTF();
                t_close_snd = dis.ReadUTF();
            }
        }
    }
}
