using UnityEngine;

/// <summary>
/// On the object named "Player": its health, the health bar that follows it, and its mines.
/// </summary>
public class player_button_controls : MonoBehaviour {
	public int HealthValue = 250;
	public float healthbar_pos = 50;
	public GameObject mine;

	// The bar is a fifth of the health, as 250 and 50 are.
	public void health ()
	{
		healthbar_pos = HealthValue / 5f;
	}

	public void Mine ()
	{
		Instantiate (mine, transform.position, Quaternion.identity);
	}
}
