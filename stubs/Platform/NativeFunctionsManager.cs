// Stand-in for the platform's native functions (alert dialog, store page): it records the call and
// answers nothing by itself; the host answers an open alert.
using System;

public static class NativeFunctionsManager
{
	public static void ShowAlert(string title, string message, Action<string> callback, string[] answers) { }
	public static void OpenShopShowApp(string appId) { }
}
