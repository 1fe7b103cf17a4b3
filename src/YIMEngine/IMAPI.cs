namespace YIMEngine
{
	/// <summary>
	/// Entry point of the IM SDK. The calls themselves are the SDK's (IMClient); this class gives
	/// the single instance the game uses and builds the SDK's TextMessage for received text.
	/// A second instance is a second client of the same service, such as another player.
	/// </summary>
	public class IMAPI : IMClient
	{
		private static IMAPI s_instance;

		public IMAPI()
		{
		}

		public static IMAPI Instance()
		{
			if (s_instance == null)
			{
				s_instance = new IMAPI();
			}
			return s_instance;
		}

		protected override MessageInfoBase NewTextMessage(string content)
		{
			TextMessage message = new TextMessage();
			message.Content = content;
			return message;
		}
	}
}
