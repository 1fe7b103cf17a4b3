namespace Tower
{
    /// <summary>
    /// Chat constants shared with the server: channel numbers (the same numbers as EChannelType),
    /// the voice message type, the sender ids of server-made messages and the language rows chat
    /// shows.
    /// </summary>
    public class CChatPublic
    {
        public const int CHAT_TYPE_ALL = (int)EChannelType.All;
        public const int CHAT_TYPE_WORLD = (int)EChannelType.World;
        public const int CHAT_TYPE_SYSTEM = (int)EChannelType.System;
        public const int CHAT_TYPE_PRIVATE = (int)EChannelType.PrivateChat;
        public const int CHAT_TYPE_GUILD = (int)EChannelType.Party;
        public const int CHAT_TYPE_SCENE = (int)EChannelType.Scene;
        public const int CHAT_TYPE_SCENE_BUBBLE = (int)EChannelType.ExpressionAction;   //场景气泡
        public const int CHAT_TYPE_MAX = (int)EChannelType.Trumpet;                     //喇叭

        public const int CHAT_MESSAGE_TYPE_VOICE = 2;           //语音 (1 是文字)

        /// <summary>
        /// Sender ids of system-channel messages: "-999" is the guild notice that ChatSystemItem
        /// labels with 114012 (帮派).
        /// </summary>
        public const string SENDER_ID_GM = "-999";
        public const string SENDER_ID_SYSTEM = "-998";
        public const string SENDER_ID_SYSTEM_ORANGE = "-997";

        /// <summary> t_language rows </summary>
        public enum ELangType
        {
            TooFast = 116249,   //语音转文字没有结果时的替代文字
        }
    }
}
