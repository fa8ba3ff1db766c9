/*
 * When the Player collider touches this coin, adds 10 to both coin totals, reports the global
 * total to the coins leaderboard, plays a sound, removes the coin and shows a brief gold effect.
 */
using UnityEngine;

public class coin_get : MonoBehaviour
{
    public static int popcoin = 0;

    private GameObject gold;


    void Start()
    {
        // Each coin's Start zeroes this shared static, so it counts coins taken since the scene
        // began.
        popcoin = 0;
    }


    void Update()
    {



    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.name == "Player" )
        {
           
            GlobalValue.totalCoin += 10;
            popcoin += 10;
            EasyMobile.GameServices.GetLeaderboardByName("leaderboard_coins");
            EasyMobile.GameServices.ReportScore(GlobalValue.totalCoin, "leaderboard_coins", null);

            FindObjectOfType<SoundManager>().ongetcoin();
            Destroy(gameObject);
            Vector3 player_position = coll.gameObject.transform.position;
            gold = Instantiate(Resources.Load<GameObject>("gold"));
            gold.name = "gold";
            gold.transform.position = new Vector3(player_position.x, player_position.y, 89);
            Destroy(gold, 0.6f);

        }
    }

}
