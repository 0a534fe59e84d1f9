// Stand-in for the platform's native functions (alert dialog, store page). An alert stays open until
// the host answers it (Answer, with a button index; OpenAlert is the one waiting); a store page asked
// for is only recorded (StorePage). It answers nothing by itself.
using System;

public static class NativeFunctionsManager
{
	public class Alert
	{
		public string title, message;
		public string[] answers;
		internal Action<string> callback;
	}

	/// <summary>The alert waiting for an answer, null when none is open.</summary>
	public static Alert OpenAlert { get; private set; }
	/// <summary>The id of the last store page the game opened, null before any.</summary>
	public static string StorePage { get; private set; }

	public static void ShowAlert(string title, string message, Action<string> callback, string[] answers)
	{
		OpenAlert = new Alert { title = title, message = message, answers = answers, callback = callback };
	}

	/// <summary>Host side: presses the open alert's button of this index; the game gets the index as text.</summary>
	public static void Answer(int index)
	{
		Alert alert = OpenAlert;
		OpenAlert = null;
		alert.callback(index.ToString());
	}

	public static void OpenShopShowApp(string appId) { StorePage = appId; }
}
