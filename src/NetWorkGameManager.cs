/*
 * Keeps one instance of this manager and shows the network menu only while the game is neither
 * server nor client.
 */
using UnityEngine;




public class NetWorkGameManager : MonoBehaviour {
	
	[SerializeField]
	private GameObject networkMenu;
	
	private static NetWorkGameManager instance = null;
	private bool showNetworkMenu = true;
	public static NetWorkGameManager Instance
	{
		get {
			// Finds the scene's instance lazily and returns null when there is none.
			if (instance == null) {
				instance = (NetWorkGameManager)FindObjectOfType(typeof(NetWorkGameManager));
			}
			return instance;
		}
	}
	
	void Awake () {
		// Any copy that is not the found instance destroys its own GameObject.
		if( Instance != this ) {
			UnityEngine.Object.Destroy( gameObject );
			Debug.Log("DestroyedObjectPersist");
		}
		
	}
	
	void OnDisble(){
		UnityEngine.Object.Destroy( gameObject );
	}
	
	
	
	void Update ()
	{
		if(Network.isServer||Network.isClient){
			showNetworkMenu = false;
		}else{
			showNetworkMenu = true;
		}
		networkMenu.SetActive (showNetworkMenu);
	}
	
	
}
