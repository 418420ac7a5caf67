/*
 * Lets a UI button join the server at index serverNumber through the NetworkManager found on the
 * NetWorkGameManager instance.
 */
using UnityEngine;

public class ServerButtonHandler : MonoBehaviour {


    NetworkManager networkManager;
    public int serverNumber=-1;


	// Use this for initialization
	void Awake () {

        networkManager = NetWorkGameManager.Instance.GetComponent<NetworkManager>();
	
	}

    public void JoinServer()
    {

        networkManager.JoinServer(serverNumber);

    }





}
