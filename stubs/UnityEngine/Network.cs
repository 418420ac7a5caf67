// Stand-in for the Unity engine's legacy networking and master server, in this process only: a
// peer can host or join a host listed here, network messages go to every active object, and
// network instantiation makes a local copy that this peer owns. There is no connection tester.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ConnectionTesterStatus
    {
        Error, Undetermined, PublicIPIsConnectable, PublicIPPortBlocked, PublicIPNoServerStarted,
        LimitedNATPunchthroughPortRestricted, LimitedNATPunchthroughSymmetric,
        NATpunchthroughFullCone, NATpunchthroughAddressRestrictedCone
    }

    public enum NetworkConnectionError { NoError, AlreadyConnectedToServer }

    public enum NetworkDisconnection { Disconnected }

    public enum MasterServerEvent { HostListReceived }

    public enum RPCMode { Others }

    public sealed class RPC : System.Attribute { }

    public struct NetworkPlayer { }

    public sealed class HostData
    {
        public string gameType;
    }

    public class Network
    {
        public static bool isServer { get; private set; }
        public static bool isClient { get; private set; }
        public static string incomingPassword { get; set; } = "";

        /// <summary>
        /// Always Error here; Unity answers Undetermined while its test runs and then gives the
        /// tested status.
        /// </summary>
        public static ConnectionTesterStatus TestConnection() { return ConnectionTesterStatus.Error; }

        public static ConnectionTesterStatus TestConnectionNAT() { return ConnectionTesterStatus.Error; }

        public static bool HavePublicAddress() { return false; }

        /// <summary>
        /// The connection count, port and NAT flag are ignored and no socket opens; only isServer
        /// and the OnServerInitialized message change.
        /// </summary>
        public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
        {
            isServer = true;
            Engine.Broadcast("OnServerInitialized", null);
            return NetworkConnectionError.NoError;
        }

        public static NetworkConnectionError Connect(HostData hostData)
        {
            if (isClient || isServer) return NetworkConnectionError.AlreadyConnectedToServer;
            isClient = true;
            Engine.Broadcast("OnConnectedToServer", null);
            return NetworkConnectionError.NoError;
        }

        public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
        {
            Object copy = Engine.Clone(prefab, position, rotation);
            GameObject go = copy as GameObject ?? ((Component)copy).gameObject;
            foreach (NetworkView view in go.transform.Subtree().SelectMany(g => g.components.OfType<NetworkView>()))
                view.isMine = true;
            return copy;
        }

        public static void Disconnect()
        {
            if (!isServer && !isClient) return;
            isServer = isClient = false;
            Engine.Broadcast("OnDisconnectedFromServer", new object[] { NetworkDisconnection.Disconnected });
        }

        /// <summary>
        /// Both are empty here; Unity removes the player's buffered RPCs and destroys the objects
        /// that player instantiated over the network.
        /// </summary>
        public static void RemoveRPCs(NetworkPlayer playerToRemove) { }

        public static void DestroyPlayerObjects(NetworkPlayer playerToRemove) { }

        internal static void Reset()
        {
            isServer = isClient = false;
            incomingPassword = "";
        }
    }

    public sealed class NetworkView : Behaviour
    {
        public bool isMine { get; internal set; }

        /// <summary>Sends the call to this object's copies on the other peers (printed: in this process there are none).</summary>
        public void RPC(string name, RPCMode mode, params object[] args)
        {
            System.Console.WriteLine("RPC " + name + "(" + string.Join(", ", args) + ") sent to " + mode);
        }
    }

    public sealed class MasterServer
    {
        static readonly List<HostData> registered = new List<HostData>();
        static HostData[] received = new HostData[0];

        /// <summary>Lists a host of the given game type on this machine's master server.</summary>
        public static void RegisterHost(string gameTypeName)
        {
            registered.Add(new HostData { gameType = gameTypeName });
        }

        public static void ClearHostList() { received = new HostData[0]; }

        /// <summary>
        /// Answers before returning; Unity queries the master server and the event arrives later.
        /// </summary>
        public static void RequestHostList(string gameTypeName)
        {
            received = registered.Where(h => h.gameType == gameTypeName).ToArray();
            Engine.Broadcast("OnMasterServerEvent", new object[] { MasterServerEvent.HostListReceived });
        }

        public static HostData[] PollHostList() { return received; }

        internal static void Reset()
        {
            registered.Clear();
            received = new HostData[0];
        }
    }
}
