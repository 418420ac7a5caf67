/*
 * Shows the root object's name on a TextMesh and keeps it turned toward the local player, found by
 * the Player tag and an owned NetworkView.
 */
using UnityEngine;

public class DisplayNames : MonoBehaviour
{
	
	public Transform player;
	// Use this for initialization
	void Start ()
	{
		GetComponent<TextMesh>().text = transform.root.name;
		GetPlayer();
	}
	
	void GetPlayer()
	{
		GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Player");
		foreach(GameObject go in gameObjects)
		{
			if(go.GetComponent<NetworkView>().isMine)
			{
				player = go.transform;
			}
		}
	}
	// Update is called once per frame
	void Update ()
	{
		if(player)
		{
			// Mirrors the player's position through the label so the text reads the right way
			// round, using the player's height for y.
			Vector3 targetPosition = 2*transform.position - player.position;
			targetPosition.y = player.position.y;
			transform.LookAt(targetPosition);
		}
		else
		{
			// Keeps searching every frame until the local player exists.
			GetPlayer();
		}
	}
}
