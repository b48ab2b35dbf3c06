/*
 * Draws a loading background with a bullet image that slides right, faster over time.
 */
using UnityEngine;
using System.Collections;

public class LoadingScreen : MonoBehaviour {

	public GUIStyle Background;
	public Rect bg_pos;

	public GUIStyle Bullet;
	public Rect b_pos;
	public float speed;
	private float native_width = 1280;
	private float native_height = 800;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI()
	{
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1));
		// Each OnGUI run moves the bullet by speed and starts BulletSpeed, which adds 0.01 to
		// speed 0.02 seconds later; ten finished runs take speed from 1 to 1.1.
		b_pos.x = b_pos.x + speed;
		GUI.Box (bg_pos, "", Background);
		GUI.Box (b_pos, "", Bullet);
		StartCoroutine (BulletSpeed ());
			  }
	IEnumerator BulletSpeed()
	{
		yield return new WaitForSeconds(0.02f);
		speed = speed + 0.01f;
	}
}
