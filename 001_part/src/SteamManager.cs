using UnityEngine;
using Steamworks;

/// <summary>
/// Starts Steam and keeps the "Steam" object alive across level loads.
/// </summary>
public class SteamManager : MonoBehaviour {

	public static bool Initialized;

	void Awake () {
		DontDestroyOnLoad(gameObject);
		Initialized = SteamAPI.Init();
	}
}
