/*
 * Holds the saved game and keeps it in PlayerPrefs, encrypted by PlayerPrefsPro2. With nothing
 * stored, LoadData starts a new game. The cloud save keeps the same encrypted string as the
 * snapshot that Lobby_Script.toload loads.
 */
using UnityEngine;

public class DataManager : Singleton<DataManager> {

	const string SECRET = "UD_DNPH_GAMEDATA";
	const string KEY = "GameData";
	const string SNAPSHOT = "UD_DNPH";

	public GameData gameData;

	void Awake () {
		LoadData();
		// Hands the cloud save and load results on to the lobby.
		Prime31.PlayGameServices.saveSnapshotSucceededEvent += delegate(string name) { ToLobby("saveend", null); };
		Prime31.PlayGameServices.loadSnapshotSucceededEvent += delegate(string data) { ToLobby("loadend", data); };
		Prime31.PlayGameServices.loadSnapshotFailedEvent += delegate(string error) { ToLobby("loadend_error", null); };
	}

	void ToLobby (string message, string value) {
		Lobby_Script lobby = FindObjectOfType(typeof(Lobby_Script)) as Lobby_Script;
		if (lobby != null) lobby.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
	}

	public void SaveData () {
		PlayerPrefsPro2.Init(SECRET);
		PlayerPrefsPro2.SetClass(KEY, gameData);
	}

	public void LoadData () {
		PlayerPrefsPro2.Init(SECRET);
		if (PlayerPrefsPro2.HasKey(KEY)) {
			gameData = PlayerPrefsPro2.GetClass<GameData>(KEY);
		} else {
			gameData = new GameData();
		}
	}

	public void SaveData_Cloud () {
		if (Prime31.PlayGameServices.isSignedIn()) {
			PlayerPrefsPro2.Init(SECRET);
			Prime31.PlayGameServices.saveSnapshot(SNAPSHOT, PlayerPrefsPro2.GetStringData(KEY, gameData));
		}
	}

	public void LoadData_Cloud (string data) {
		PlayerPrefsPro2.Init(SECRET);
		gameData = PlayerPrefsPro2.GetClass_String<GameData>(KEY, data);
		SaveData();
	}
}
