// Stand-in for the Android Native plugin (Google Play): saved games kept in persistentDataPath/SavedGames; the picker hands back the newest.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class GooglePlaySavedGamesManager : SA.Common.Pattern.SA_Singleton<GooglePlaySavedGamesManager>
{
	public static event Action<GP_SpanshotLoadResult> ActionGameSaveLoaded;
	public static event Action<GP_SpanshotLoadResult> ActionGameSaveResult;
	public static Action<GooglePlayResult> ActionAvailableGameSavesLoaded;

	// Each snapshot is NAME.dat (bytes) beside NAME.txt (description).
	static string Folder { get { return Path.Combine(Application.persistentDataPath, "SavedGames"); } }

	public List<GP_SnapshotMeta> AvailableGameSaves {
		get {
			List<GP_SnapshotMeta> list = new List<GP_SnapshotMeta>();
			if (Directory.Exists(Folder))
				foreach (string file in Directory.GetFiles(Folder, "*.txt"))
					list.Add(ReadMeta(file));
			return list;
		}
	}

	static GP_SnapshotMeta ReadMeta(string file)
	{
		GP_SnapshotMeta meta = new GP_SnapshotMeta();
		meta.Title = Path.GetFileNameWithoutExtension(file);
		meta.Description = File.ReadAllText(file);
		meta.LastModifiedTimestamp = new DateTimeOffset(File.GetLastWriteTimeUtc(file)).ToUnixTimeMilliseconds();
		return meta;
	}

	/// <summary>
	/// No picker opens here and the four arguments are ignored: the newest save loads at once,
	/// unlike the plugin, which opens Google Play's saved-games screen for the player.
	/// </summary>
	public void ShowSavedGamesUI(string title, int maxNumberOfSavedGamesToShow, bool allowAddButton, bool allowDelete)
	{
		GP_SnapshotMeta newest = null;
		foreach (GP_SnapshotMeta meta in AvailableGameSaves)
			if (newest == null || meta.LastModifiedTimestamp > newest.LastModifiedTimestamp)
				newest = meta;

		GP_SpanshotLoadResult result;
		if (newest == null)
		{
			result = new GP_SpanshotLoadResult(((int)GP_GamesStatusCodes.STATUS_SNAPSHOT_NOT_FOUND).ToString());
		}
		else
		{
			result = new GP_SpanshotLoadResult(((int)GP_GamesStatusCodes.STATUS_OK).ToString());
			GP_Snapshot snapshot = new GP_Snapshot();
			snapshot.meta = newest;
			snapshot.bytes = File.ReadAllBytes(Path.Combine(Folder, newest.Title + ".dat"));
			result.SetSnapShot(snapshot);
		}
		if (ActionGameSaveLoaded != null)
			ActionGameSaveLoaded(result);
	}

	/// <summary>
	/// coverImage and playedTime are dropped here; Google Play snapshots keep both.
	/// </summary>
	public void CreateNewSnapshot(string name, string description, Texture2D coverImage, byte[] data, long playedTime)
	{
		Directory.CreateDirectory(Folder);
		File.WriteAllBytes(Path.Combine(Folder, name + ".dat"), data);
		File.WriteAllText(Path.Combine(Folder, name + ".txt"), description);
		if (ActionGameSaveResult != null)
			ActionGameSaveResult(new GP_SpanshotLoadResult(((int)GP_GamesStatusCodes.STATUS_OK).ToString()));
	}
}
