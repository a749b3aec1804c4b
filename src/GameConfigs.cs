using UnityEngine;

/// <summary>
/// The menu's configuration object; mee is the one that woke last.
/// </summary>
public class GameConfigs : MonoBehaviour {

	public static GameConfigs mee;
	public string MoreGamesLink;

	void Awake () {
		mee = this;
	}

	public void ShowMoreGames () {
		Application.OpenURL (MoreGamesLink);
	}
}
