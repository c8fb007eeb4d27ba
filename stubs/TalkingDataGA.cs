// Stand-in for the TalkingData game-analytics SDK bridge (outside code): counts the SDK quit calls
// (on a device the SDK then shows its own quit prompt).
public static class TalkingDataGA
{
	public static int QuitCalls { get; private set; }

	public static void DoSDKCallQuit()
	{
		QuitCalls++;
	}
}
