/*
 * Checks the multiplayer scene: hosting when no host is listed, joining a listed host, leaving,
 * and the inputs a server needs before it starts. Each test enters the scene from the menu through
 * OpenMatch and then waits out simulated time. Within 4.5 s the network manager either starts its
 * own server or joins the listed host. A second fighter is made from the manager's private prefab
 * field by reflection and driven by direct messages, so no second client is needed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MultiPlayerTests : GameTest
{
    static void OpenMatch()
    {
        // Saved values from a past player skip first-run seeding; 0.2 s after the multiplayer
        // button the scene has changed.
        Returning();
        StartAtMenu();
        Type("press Buttons OnMultiPLayerClick", "wait 0.2");
        Assert.Equal("MultiPlayer", Scene);
    }

    static NetworkManager Manager { get { return Find<NetworkManager>("NetworkManager"); } }

    [Fact]
    public void WithNoHostListedTheGameHostsSpawnsAndRelaysSwipes()
    {
        OpenMatch();
        Assert.True(Manager.doneTesting);
        Assert.True(Active("NetworkMenu"));
        // After 4.5 s with no host listed, the manager starts its own server and spawns Player0 at
        // x -0.6 under local control.
        Type("wait 4.5");
        Assert.True(Network.isServer);
        Assert.False(Active("NetworkMenu"));
        Assert.True(UIManagerMultiPlayer._instance.itisServer);
        GameObject player = GameObject.Find("Player0");
        Assert.True(player.GetComponent<NetworkView>().isMine);
        Assert.True(player.GetComponent<CharacterControl>().isMineControl);
        Assert.Equal(-0.6f, player.transform.position.x, 3);
        Assert.True(Active("WaitText"));
        Type("wait 0.1");
        Assert.Equal("Player0", player.GetComponentInChildren<TextMesh>().text);
        // A rightward drag sends swipe 1 to the others and turns the local fighter to 90 degrees.
        Type("wait 3", "drag 600 300 900 300");
        Assert.Contains("RPC PlaySwipe(1) sent to Others", output.ToString());
        Assert.Equal(90f, player.transform.eulerAngles.y, 1);

        var prefab = (GameObject)typeof(NetworkManager).GetField("playerObject", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Manager);
        GameObject other = Object.Instantiate(prefab, new Vector3(0.6f, 0, 0), Quaternion.identity);
        other.name = "Player1";
        Type("wait 3.1");
        Assert.False(other.GetComponent<CharacterControl>().isMineControl);
        // The remote fighter turns on the PlaySwipe message, and a left tap turns it to 270
        // degrees; by now the server's health bar has dropped.
        other.transform.SendMessage("PlaySwipe", (int)swipes.tapLeft);
        Assert.Equal(270f, other.transform.eulerAngles.y, 1);
        Assert.True(Find<Image>("ServerHealth").fillAmount < 1f);

        Type("press NetworkManager Disconnect", "wait 0.5");
        Assert.Equal("Menu", Scene);
        Assert.False(Network.isServer);
    }

    [Fact]
    public void WhenTheOtherPlayerLeavesTheHostClosesItsServerAndGoesBackToTheMenu()
    {
        OpenMatch();
        Type("wait 4.5");
        Assert.True(Network.isServer);
        // Raising the disconnect message on the manager closes the server and returns to the menu
        // within 0.5 s.
        Manager.SendMessage("OnPlayerDisconnected", new NetworkPlayer());
        Type("wait 0.5");
        Assert.Equal("Menu", Scene);
        Assert.False(Network.isServer);
    }

    [Fact]
    public void TheServerButtonJoinsTheListedHostOnce()
    {
        // Registering a host under the game's type name lists it, so the server button joins it
        // instead of hosting.
        MasterServer.RegisterHost("FightForFury");
        OpenMatch();
        Type("press ServerButton JoinServer");
        Assert.True(Network.isClient);
        Assert.False(Active("WaitText"));
        Type("wait 4.5");
        // After the wait there is exactly one networked fighter, Player1 at x 0.6.
        Assert.Single(Object.FindObjectsOfType<NetworkFighter>());
        Assert.Equal(0.6f, GameObject.Find("Player1").transform.position.x, 3);
    }

    /// <summary>
    /// Each row leaves one input invalid: an empty port, a port above 65535, zero players or an
    /// empty name. The server refuses to start, then starts with port 65535, 2 players and a
    /// password.
    /// </summary>
    [Theory]
    [InlineData("", "5", "Game Server")]
    [InlineData("65536", "5", "Game Server")]
    [InlineData("7000", "0", "Game Server")]
    [InlineData("7000", "5", "")]
    public void ServerStartsOnlyWithAPortPlayersAndName(string port, string players, string name)
    {
        OpenMatch();
        Manager.ServerPort(port);
        Manager.MaxPlayers(players);
        Manager.ServerName(name);
        Manager.StartServer();
        Assert.False(Network.isServer);
        Manager.ServerPort("65535");
        Manager.MaxPlayers("2");
        Manager.ServerName("Game Server");
        Manager.Password("secret");
        Manager.PasswordProtected(true);
        Manager.StartServer();
        Assert.True(Network.isServer);
        Assert.Equal("secret", Network.incomingPassword);
    }
}
