/*
 * Holds an inspector-serialized array that pairs UI Text components with integer ids.
 */
using UnityEngine;
using UnityEngine.UI;

public class LuaLanguage : MonoBehaviour
{
    [System.Serializable]
    public class LanguageContent
    {
        public Text txt;
        public int id;
    }

    [SerializeField]
    public LanguageContent[] languages;

}
