/*
 * Defines two engine message bodies: TextMessage holds a string and CustomMessage holds a byte
 * array. Each stores its value exactly as given, through a plain get/set Content property.
 */
namespace YIMEngine
{
	public class TextMessage : MessageInfoBase
	{
		private string strContent;

		public TextMessage()
		{
		}

		public string Content
		{
			get
			{
					return this.strContent;
			}
			set
			{
					this.strContent = value;
			}
		}
	}
	public class CustomMessage : MessageInfoBase
	{
		private byte[] strContent;

		public CustomMessage()
		{
		}

		public byte[] Content
		{
			get
			{
				return this.strContent;
			}
			set
			{
				this.strContent = value;
			}
		}
	}
}
