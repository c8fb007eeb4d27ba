// Stand-in for the kairo framework's start-up refusal (outside code): thrown when a permission is missing;
// DisplayMessage is the text for the user.
namespace kairo.unity.ui
{
	public class NotPermitException : System.Exception
	{
		public string DisplayMessage;

		public NotPermitException(string displayMessage) : base(displayMessage)
		{
			DisplayMessage = displayMessage;
		}
	}
}
