using UnityEngine;

public class test_uv : MonoBehaviour {

	public  float xspeed = 0.0f;
	public  float yspeed = 0.0f;
	private Vector2 v2;
	// Use this for initialization
	void Start () {
		v2=Vector2.zero;
	}
	
	// Update is called once per frame
	void Update () {
		// Offset grows with elapsed time, e.g. xspeed 0.5 at 4 s gives x = 2.
		v2.x=Time.time * xspeed;
		v2.y=Time.time * yspeed;
		renderer.materials[0].mainTextureOffset = v2;
	}
}
