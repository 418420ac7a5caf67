using UnityEngine;

/// <summary>
/// The online fighter's link to the network: the copy this peer owns takes the controls, and its
/// swipes are played on the other peers' copies by RPC.
/// </summary>
public class NetworkFighter : MonoBehaviour
{
    void Start()
    {
        SendMessage("SetControlValue", GetComponent<NetworkView>().isMine);
    }

    void SendSwipeDetail(swipes swipe)
    {
        GetComponent<NetworkView>().RPC("PlaySwipe", RPCMode.Others, (int)swipe);
    }

    [RPC]
    void PlaySwipe(int swipe)
    {
        GetComponent<CharacterControl>().TakeInputSwipe((swipes)swipe);
    }
}
