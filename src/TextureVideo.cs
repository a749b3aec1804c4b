/*
 * Plays the textures as a looping flipbook on this object's material, choosing the frame from
 * elapsed game time.
 */
using UnityEngine;

public class TextureVideo : MonoBehaviour {

	public Texture2D[] frames;
	private MeshRenderer meshRenderer;
	public float framesPerSecond = 10f;

	void Start () {
		meshRenderer = GetComponent<MeshRenderer> ();
	}

	void Update () {
		// At 10 fps and 2.35 s the index is 23, and with 8 frames 23 % 8 gives frame 7. An empty
		// array makes the modulo throw.
		int index = (int)Mathf.Floor (Time.time * framesPerSecond);
		index = index % frames.Length;
		meshRenderer.material.mainTexture = frames [index];
	}
}
