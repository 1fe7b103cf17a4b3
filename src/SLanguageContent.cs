/*
 * Serializable binding whose load writes the t_content text of language bean mBeanID into mText; a
 * null mText is skipped, and ID 0 logs an error.
 */
using UnityEngine.UI;
using System;

/// <summary>
/// 语言包语言数据
/// </summary>
[Serializable]
public class SLanguageContent
{
    public Text mText;
    public int mBeanID;

    public void load()
    {
        if (mText == null)
            return;
        if (mBeanID == 0)
        {
            Debuger.Err("UI语言包的数据未填写，请正确填写");
            return;
        }
        mText.text = ConfigBean.getBean<Data.Beans.t_languageBean, int>(mBeanID).t_content;
    }
};
