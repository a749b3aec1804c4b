/*
 * Scales the object to 0.2 and fades it in over half a second. After 1 second it starts an endless
 * pulse: youBlink1 and youBlink2 schedule each other every 0.5 seconds, alternating between two
 * target scales.
 */
using UnityEngine;
public class Pingpong : MonoBehaviour {

	void Start () {

		iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.2, "y", 0.2, "time", .5,"delay",0, "easetype", "linear"));
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 1, "time", .5,"delay",0, "easetype", "linear"));

		Invoke ("youBlink1", 1);
	}
	
	/// <summary>
	/// Shrinks the object to zero over 0.8 seconds after a 1-second delay; OnComplete1 does the
	/// same.
	/// </summary>
	void OnComplete ()
	{
		iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0, "y", 0,"z",0, "time", .8,"delay",1, "easetype", "easeOutElastic"));
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 1, "time", .2,"delay",1, "easetype", "easeincubic"));
	}

	void OnComplete1 ()
	{
		iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0, "y", 0,"z",0, "time", .8,"delay",1, "easetype", "easeOutElastic"));
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 1, "time", .2,"delay",1, "easetype", "easeincubic"));	
	}

	void youBlink1 ()
	{
		// The target scale here is 0.3 by 0.35, while youBlink2 uses 0.25 by 0.3.
		iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.3, "y", .35,"z",0, "time", 2,"delay",0, "easetype", "easeOutElastic"));
		Invoke ("youBlink2", .5f);
	}
	void youBlink2 ()
	{
		iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.25, "y", .3,"z",0, "time", 2,"delay",0, "easetype", "easeOutElastic"));
		Invoke ("youBlink1", .5f);
	}

	void Update () {
	
	}
}
