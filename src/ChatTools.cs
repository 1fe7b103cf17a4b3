/*
 * Static chat helpers: builders for the rich-text tags the chat cells parse (img, lab, anim),
 * sensitive-word filtering, and a microphone check. Initialize loads the word list from the config
 * table into m_sensitives. The first filter call then builds one case-insensitive alternation
 * regex from that list and caches it in reg_word. The list must therefore be loaded before any
 * filtering, and a later reload takes effect only if reg_word is set back to null.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Data.Beans;
using System.Collections.Generic;
using System.Text;

public class ChatTools
{
    public static string[] m_sensitives;
    public static Regex reg_word = null;
    private static bool m_isSpeak;
    private static string m_deviceName = string.Empty;
    public static void Initialize()
    {
        GetDataBaseBlockWords();
    }

    public static string CreateChatImage(string spriteNmae)
    {
        // The path is "atlas,sprite", here with the ui_expression atlas. The cells' image delegate
        // receives these parts in that order.
        return string.Format("<img path=ui_expression,{0}/>",spriteNmae);
    }

    public static string CreteChatTextColor(string str = "",string color ="")
    {
        return string.Format("<lab txt={0} color={1}/>",str,color);
    }
    public static string CreateChatHyperlink(string str ="",string data = "", string color = "")
    {
        return string.Format("<lab txt={0} color={1} data={2}/>",str, color,data);
    }
    public static string CreateChatAni(string spriteNmaes,float fps = 5f)
    {
        return string.Format("<anim path=UI_emoji_iphone,{0} fps={1}/>",spriteNmaes,fps);
    }

    public static string CreteIamge(string atlasName,string spriteNmae)
    {
        return string.Format("<img path={0},{1}/>",atlasName,spriteNmae);
    }
    public static string CreateHyperlink(string str = "", string data = "", string color = "",bool isUnderLine = false)
    {
        // With isUnderLine set, the tag gets an underline attribute. Otherwise it is the same as
        // CreateChatHyperlink.
        if (isUnderLine)
        {
            return string.Format("<lab txt={0} isUnderLine=true color={1} data={2}/>", str,color,data);
        }
        return string.Format("<lab txt={0} color={1} data={2}/>",str,color,data);
    }
    public static string CreateAni(string atlasName,string spriteNmaes,float fps = 5f)
    {
        return string.Format("<anim path={0},{1} fps={2}/>",atlasName,spriteNmaes,fps);
    }
    public static void GetDataBaseBlockWords()
    {
        // Each row of the sensitive-word table adds its t_name as one blocked word.
        List<t_sensitive_wordBean> result = ConfigBean.getAllBean<t_sensitive_wordBean>();
        List<string> blockWords = new List<string>();
        for (int count = 0; count < result.Count; count++)
        {
            blockWords.Add(result[count].t_name);
        }
        m_sensitives = blockWords.ToArray();
    }

    public static string GetPattern()
    {
        StringBuilder sb = new StringBuilder();
        // Words are escaped so regex metacharacters match literally, and empty entries are
        // skipped. "ab" and "c.d" become ab|c\.d.
        foreach (var bword in m_sensitives)
        {
            if (bword.Length == 0)
            {
                continue;
            }
            sb.AppendFormat("|{0}", Regex.Escape(bword));
        }

        if (sb.Length > 0)
        {
            // Removes the '|' added before the first word.
            sb.Remove(0, 1);
        }
        return sb.ToString();
    }

    private static Regex GetRegex()
    {
        if (null == reg_word)
        {
            // Regex.Escape also escapes spaces, so IgnorePatternWhitespace does not drop spaces
            // that are inside words.
            reg_word = new Regex(GetPattern(), RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace);
        }
        return reg_word;
    }

    private static bool IsEmoji(string str)
    {
        // The verbatim pattern matches a literal backslash followed by 'u' anywhere in the text.
        bool match = Regex.Match(str, @"\\u").Success;
        return match;
    }

    public static bool HasBlockWords(string raw)
    {
        var regex = GetRegex().Match(raw);
        return regex.Success;
    }

    private static string WordsFilter(string raw)
    {
        string result = GetRegex().Replace(raw, "***");
        return result;
    }

    public static string ConvertToFilterWords(string raw)
    {
        // \p{Cs} removes UTF-16 surrogate halves, that is every character outside the Basic
        // Multilingual Plane, such as most emoji. Input made only of those becomes "***".
        var tempCPStr = Regex.Replace(raw, @"\p{Cs}", string.Empty);
        if (string.IsNullOrEmpty(tempCPStr))
        {
            return "***";
        }
        if (IsEmoji(raw))
        {
            return "***";
        }

        if (HasBlockWords(raw))
        {
            // Filtering starts again from raw, so when a word is masked, the surrogate characters
            // removed above remain in the result.
            tempCPStr = WordsFilter(raw);
        }

        return tempCPStr;
    }

    public static string RemoveEnterKey(string str)
    {
        // Only line feeds are removed; carriage returns stay.
        str = str.Replace("\n", string.Empty);
        return str; 
    }

    public static bool GetIsSpeak()
    {
        CheckPermissions();
        return m_isSpeak;
    }

    private static void CheckPermissions()
    {
        // Speaking needs both microphone authorization and at least one device, and the first
        // device's name is kept. This is checked again on every GetIsSpeak.
        if (Application.HasUserAuthorization(UserAuthorization.Microphone) && Microphone.devices.Length > 0)
        {
            m_deviceName = Microphone.devices[0];
            m_isSpeak = true;
        }
        else
        {
            m_isSpeak = false;
        }
    }
}
