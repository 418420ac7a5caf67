// The MultiPlayer scene: the online match. GameManager is here because the fighter's own code
// reads its pause page; the scene has no DownStrip, so GameManager.Start stops at its first line
// and leaves the multiplayer flag that NetworkManager set.
using UnityEngine;
using static Build;

public static partial class Scenes
{
    static void MultiPlayer()
    {
        GameObject managerObject = Obj("GameManager");
        GameManager game = managerObject.AddComponent<GameManager>();
        game._uiManager = managerObject.AddComponent<UiManager>();
        game._uiManager.enabled = false;
        // The pause page starts inactive and sits at the scene root, not under the canvas.
        game._uiManager.pauseUi = Img("PausePage", null, false).gameObject;

        GameObject canvas = Obj("Canvas");
        Add<takeScreenShot>("takeScreenShot");
        UIManagerMultiPlayer bars = Add<UIManagerMultiPlayer>("UIManagerMultiPlayer", canvas);
        // UIManagerMultiPlayer.SetHealth dereferences one of these two bars per hit and takes
        // hitStep off it: at the default 0.05, a full bar of 1 reaches 0 after 20 hits, where
        // Image clamps it.
        bars.serverHealth = Img("ServerHealth", bars.gameObject);
        bars.clientHealth = Img("ClientHealth", bars.gameObject);
        GameObject waitText = Txt("WaitText", canvas, "Waiting for the other player").gameObject;
        GameObject menu = Obj("NetworkMenu", canvas);
        Btn("ServerButton", menu).gameObject.AddComponent<ServerButtonHandler>().serverNumber = 0;

        GameObject networkObject = Obj("NetworkManager");
        Set(networkObject.AddComponent<NetWorkGameManager>(), "networkMenu", menu);
        NetworkManager network = networkObject.AddComponent<NetworkManager>();
        network.advancedSettings = new NetworkManager.ServerSettings();
        network._waitText = waitText;
        // Two spawn points, mirrored 0.6 to each side of the origin, are stored in a private
        // field.
        Set(network, "spawnZones", new[] { At(Obj("SpawnZone0"), -0.6f, 0, 0).transform, At(Obj("SpawnZone1"), 0.6f, 0, 0).transform });

        GameObject fighter = Engine.Prefab(Fighter("NetworkFighter", -1));
        // Stays false until NetworkFighter.Start passes NetworkView.isMine to SetControlValue;
        // while false, SwipeInput ignores this copy's releases.
        fighter.GetComponent<CharacterControl>().isMineControl = false;
        fighter.AddComponent<NetworkView>();
        fighter.AddComponent<NetworkFighter>();
        // As a child, the name label follows the fighter, 2.5 units above its origin.
        GameObject label = At(Obj("NameLabel", fighter), 0, 2.5f, 0);
        label.AddComponent<TextMesh>();
        label.AddComponent<DisplayNames>();
        Set(network, "playerObject", fighter);
    }
}
