/*
 * A component whose best-distance check and leaderboard methods both have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverScript : MonoBehaviour
{
       


    void CheckbestDistance()
    {
      
    }
   

    public void ShowLeaderBoard()
    {
    }
}
