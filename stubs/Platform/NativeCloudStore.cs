// Stand-in for the platform's cloud document store: the folder "cloud" under
// Application.persistentDataPath. Upload stores a copy of the app's local data there (the settings
// store PlayerPrefs and every file under persistentDataPath outside that folder); Download copies
// the stored files back over the local ones and has PlayerPrefs read its file again.
using System.IO;
using UnityEngine;

public static class NativeCloudStore
{
	public static string Folder { get { return Path.Combine(Application.persistentDataPath, "cloud"); } }

	/// <summary>Answers true once the copy is stored (a folder refuses nothing).</summary>
	public static bool Upload()
	{
		PlayerPrefs.Save();
		if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
		Copy(Application.persistentDataPath, Folder, Folder);
		return true;
	}

	/// <summary>Answers false when nothing was ever uploaded.</summary>
	public static bool Download()
	{
		if (!Directory.Exists(Folder)) return false;
		Copy(Folder, Application.persistentDataPath, null);
		PlayerPrefs.Reload();
		return true;
	}

	static void Copy(string from, string to, string skip)
	{
		Directory.CreateDirectory(to);
		foreach (string file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
		foreach (string dir in Directory.GetDirectories(from))
			if (dir != skip) Copy(dir, Path.Combine(to, Path.GetFileName(dir)), skip);
	}
}
