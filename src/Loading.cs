using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The script of the scene "Loading", shown between two scenes. Callers set Levelname, then load
/// "Loading", which loads the scene of that name.
/// </summary>
public class Loading : MonoBehaviour {

	public static string Levelname;

	void Start () {
		SceneManager.LoadScene (Levelname);
	}
}
