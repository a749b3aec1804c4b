/*
 * Animates three menu buttons in with staggered bounces and handles a double Escape press. The
 * first press shows the quit page and opens a 1.5-second window, and a second press inside that
 * window loads the Loading scene with Menu1 as its target.
 */
using UnityEngine;

public class OptionsAnim : MonoBehaviour {

	public GameObject HomeBtn;
	public GameObject MusicBtn;
	public GameObject MoreBtn;
	public GameObject QuitPage;
	bool iQuit;

	void Start () {
		QuitPage.SetActive (false);
		// ScaleFrom grows each button from zero to its editor scale, starting at 0.2, 0.4 and 0.8
		// seconds.
		iTween.ScaleFrom (HomeBtn, iTween.Hash ("x", 0, "y", 0, "delay", 0.2f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
		iTween.ScaleFrom (MusicBtn, iTween.Hash ("x", 0, "y", 0, "delay", 0.4f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
		iTween.ScaleFrom (MoreBtn, iTween.Hash ("x", 0, "y", 0, "delay", 0.8f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
	}

	void Update ()
	{
		if (iQuit && Input.GetKeyDown (KeyCode.Escape)) {
			iQuit = false;
			Loading.Levelname = "Menu1";
			UnityEngine.SceneManagement.SceneManager.LoadScene ("Loading");
		}
		if (Input.GetKeyDown (KeyCode.Escape)) {
			iQuit = true;
			QuitPage.SetActive (true);
			Invoke ("QuitingTimer", 1.5f);
		}

	}

	void QuitingTimer ()
	{
		iQuit = false;
	}

}
