/*
 * Connects two players through Unity's legacy Network and MasterServer APIs. On start it asks the
 * master server for hosts registered under gameName, joins the first host it finds, and otherwise
 * hosts a game. The host spawns at spawn zone 0 when its server starts, and a client spawns at
 * zone 1 when it connects. When a player disconnects, the host returns to the menu through the
 * Loading scene, and so does a client that loses the server. Update polls TestConnection until NAT
 * needs are known, and public setters let UI fields edit advancedSettings before StartServer reads
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NetworkManager : MonoBehaviour {

   



    [SerializeField]
    public ServerSettings advancedSettings;


    /// <summary>
    /// Numbers are kept as strings so UI input fields can set them directly; StartServer parses
    /// serverPort and maxPlayers.
    /// </summary>
    [System.Serializable]
    public class ServerSettings
    {
        public string gameName = "FightForFury";
        public string serverName = "Game Server";
        public string serverPort = "7000";
        public string username = string.Empty;
        public string password = string.Empty;
        public string maxPlayers = "5";
        public bool passwordProtected = false;
        public bool privateServer = false;
        public bool dedicated = false;
        public bool showAdminMenu = false;
    }

    /// <summary>
    /// Stays null until the master server answers a host list request, and OnMasterServerEvent
    /// fills it.
    /// </summary>
    private HostData[] hostList;

    [SerializeField]
    private Transform[] spawnZones;
    [SerializeField]
    private GameObject playerObject;

    [SerializeField]
    private Button buttonPrefab;
    [SerializeField]
    private Transform buttonListHolder;
    [SerializeField]
    private Text errorText;
    [SerializeField]
    private Text testMessage;

    private string testMessageText = "Test in progress.";
    private string shouldEnableNatMessage = string.Empty;
    private ConnectionTesterStatus connectionTestResult = ConnectionTesterStatus.Undetermined;
    public bool doneTesting = false;
    private bool probingPublicIP = false;
    private bool useNat = false;
    private float timer;

    public GameObject _waitText;

    void Awake()
    {
        MasterServer.ClearHostList();
        // Integer Random.Range excludes its upper bound, so names run from Player0 to Player98.
        advancedSettings.username = "Player" + UnityEngine.Random.Range(0, 99);

        StaticVariables.multiPlayerGame = true;
    }

    void OnDisable()
    {
        
    }

    void Update()
    {
        if (!doneTesting)
        {
            TestConnection(); 
        }
    }

    void Start()
    {
        StartCoroutine("CheckForAnyServer");
    }

    IEnumerator CheckForAnyServer()
    {
        MasterServer.ClearHostList();
        // Requests hosts at once, waits a second, requests again, then allows three more seconds
        // for replies.
        if (hostList == null)
        {
            RefreshHostList();
        }

        yield return new WaitForSeconds(1);

        RefreshHostList();



        yield return new WaitForSeconds(3);

        // An empty list hosts a game; a non-empty list joins its first host; a null list means no
        // reply arrived, so this instance also hosts.
        if (hostList != null && hostList.Length == 0)
        {

            StartServer();
        }
        else if (hostList != null)
        {


            JoinServer(0);
        }

        else
        {


            StartServer();
        }

    }

    public void StartServer()
    {
        // An empty port or one outside 1–65535 leaves the server unstarted; int.Parse throws on
        // non-numeric text.
        if (advancedSettings.serverPort == string.Empty || int.Parse(advancedSettings.serverPort) <= 0 || int.Parse(advancedSettings.serverPort) > 65535) 
        {
        }
        else if (advancedSettings.maxPlayers != string.Empty && int.Parse(advancedSettings.maxPlayers) > 0 && advancedSettings.serverName != string.Empty)
        {
            Debug.Log("U: " + advancedSettings.username + ", SN: " + advancedSettings.serverName);
            if (advancedSettings.password != string.Empty && advancedSettings.passwordProtected == true)
            {
                Network.incomingPassword = advancedSettings.password;
                // The host takes one player slot, so maxPlayers "5" allows 4 connections; NAT is
                // used when there is no public address.
                Network.InitializeServer(int.Parse(advancedSettings.maxPlayers) - 1, int.Parse(advancedSettings.serverPort), !Network.HavePublicAddress());
            }
            else if (advancedSettings.password == string.Empty || advancedSettings.passwordProtected == false)
            {
                Network.InitializeServer(int.Parse(advancedSettings.maxPlayers) - 1, int.Parse(advancedSettings.serverPort), !Network.HavePublicAddress());
            }
        }
    }

    private void OnServerInitialized()
    {
        Debug.Log("Server Initialized");
        // A dedicated server spawns no player and only raises showAdminMenu.
        if (advancedSettings.dedicated == true)
        {
            advancedSettings.showAdminMenu = true;
        }
        else
        {

            UIManagerMultiPlayer._instance.itisServer = true;
            SpawnPlayer(0);
        }
    }

    public void JoinServer(int serverNumber)
    {
        Network.Connect(hostList[serverNumber]);
    }

    void OnConnectedToServer()
    {
        Debug.Log("Server Joined");
        
        // Clients always take spawn zone 1, so this setup expects one host and one client.
        SpawnPlayer(1);

    }

    private void SpawnPlayer(int number)
    {
        // Network.Instantiate creates the player on every peer in group 0, named Player0 or
        // Player1.
        GameObject playerClone = Network.Instantiate(playerObject, spawnZones[number].transform.position, Quaternion.identity, 0) as GameObject;
        playerClone.name = "Player" + number;

        if(number == 1)
        {
            // The client hides the waiting text once it spawns; the host hides it in
            // OnPlayerConnected.
            _waitText.SetActive(false);
        }
        




    }

    public void RefreshHostList()
    {
        
        Debug.Log("Called Here");
        MasterServer.ClearHostList();
        MasterServer.RequestHostList(advancedSettings.gameName);
    }

    void DestroyCurrentButtons()
    {
        ServerButtonHandler[] objectsToDestroy = Component.FindObjectsOfType<ServerButtonHandler>();

        foreach (ServerButtonHandler button in objectsToDestroy)
        {
            Destroy(button.gameObject);
        }
    }

    void OnMasterServerEvent(MasterServerEvent msEvent)
    {
        if (msEvent == MasterServerEvent.HostListReceived)
        {
            // PollHostList returns the list cached by the last request, which CheckForAnyServer
            // reads after its waits.
            hostList = MasterServer.PollHostList();
        }
    }
    private void OnFailedToConnect(NetworkConnectionError error)
    {
    }

    void OnPlayerConnected(NetworkPlayer player)
    {
        _waitText.SetActive(false);
    }

    /// <summary>
    /// When the other player leaves, the host drops that player's buffered RPCs and objects, closes
    /// the server and returns to the menu.
    /// </summary>
    void OnPlayerDisconnected(NetworkPlayer player)
    {
        Debug.Log("Cleaning up after player " + player);
        Network.RemoveRPCs(player);
        Network.DestroyPlayerObjects(player);
        Network.Disconnect();

        LevelProgress.loadLevelName = "Menu";
        SceneManager.LoadScene("Loading");
    }



    void OnDisconnectedFromServer(NetworkDisconnection info)
    {
        // Sets the target scene name before loading the Loading scene; this runs on a client when
        // the host goes away.
        LevelProgress.loadLevelName = "Menu";
        SceneManager.LoadScene("Loading");
    }

    public void Disconnect()
    {
        Network.Disconnect();
    }

    public void Username(string sUser)
    {
        advancedSettings.username = sUser;
    }

    public void Password(string sPass)
    {
        advancedSettings.password = sPass;
    }

    public void ServerName(string sName)
    {
        advancedSettings.serverName = sName;
    }

    public void ServerPort(string sPort)
    {
        advancedSettings.serverPort = sPort;
    }

    public void Dedicated(bool sDedi)
    {
        advancedSettings.dedicated = sDedi;
    }

    public void PasswordProtected(bool sPassProt)
    {
        advancedSettings.passwordProtected = sPassProt;
    }

    public void MaxPlayers(string sMax)
    {
        advancedSettings.maxPlayers = sMax;
    }

    /// <summary>
    /// Turns one test result into useNat and doneTesting, and Update keeps calling it until
    /// doneTesting is set.
    /// </summary>
    void TestConnection()
    {
        connectionTestResult = Network.TestConnection();
        
        switch (connectionTestResult)
        {
            case ConnectionTesterStatus.Error:
                doneTesting = true;
                break;
            case ConnectionTesterStatus.Undetermined:
                doneTesting = false;
                break;
            case ConnectionTesterStatus.PublicIPIsConnectable:
                useNat = false;
                doneTesting = true;
                break;
            case ConnectionTesterStatus.PublicIPPortBlocked:
                useNat = false;
                // The first blocked result starts a NAT test and a 10-second deadline. Later calls
                // wait for that deadline, then settle on NAT: first seen at 3 s means NAT is
                // assumed on the first poll after 13 s.
                if (!probingPublicIP)
                {

                    connectionTestResult = Network.TestConnectionNAT();
                    probingPublicIP = true;
                    timer = Time.time + 10;
                }
                else if (Time.time > timer)
                {
                    probingPublicIP = false;        //reset
                    useNat = true;
                    doneTesting = true;
                }
                break;
            // There is no server to test against yet, so testing continues.
            case ConnectionTesterStatus.PublicIPNoServerStarted:
                break;
            case ConnectionTesterStatus.LimitedNATPunchthroughPortRestricted:
                useNat = true;
                doneTesting = true;
                break;
            case ConnectionTesterStatus.LimitedNATPunchthroughSymmetric:
                useNat = true;
                doneTesting = true;
                break;
            case ConnectionTesterStatus.NATpunchthroughAddressRestrictedCone:
            case ConnectionTesterStatus.NATpunchthroughFullCone:
                useNat = true;
                doneTesting = true;
                break;
            default:
                break;
        }
        // Once testing ends, records in text whether NAT punchthrough is needed.
        if (doneTesting)
        {
            if (useNat)
                shouldEnableNatMessage = "When starting a server the NAT punchthrough feature should be enabled (useNat parameter)";
            else
                shouldEnableNatMessage = "NAT punchthrough not needed";
        }
    }
}
