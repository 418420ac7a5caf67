using UnityEngine;

public class ServerButtonHandler : MonoBehaviour {


    NetworkManager nm;
    public int serverNumber=-1;


	// Use this for initialization
	void Awake () {

        nm = NetWorkGameManager.Instance.GetComponent<NetworkManager>();
	
	}

    public void JoinServer()
    {

        nm.JoinServer(serverNumber);

    }





}
