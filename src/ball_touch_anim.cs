/*
 * When a collider named Player hits this object, plays a touch sound and briefly spawns an effect
 * at the player's position.
 */
using UnityEngine;

public class ball_touch_anim : MonoBehaviour
{
    private GameObject gold;

    void Start()
    {

    }

    void Update()
    {



    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.name == "Player" )
        {
            Vector3 player_position = coll.gameObject.transform.position;
           
            FindObjectOfType<SoundManager>().onlinetouchout();

            // The Resources prefab is named by GlobalValue.carNumber, so car 3 loads "3", and it
            // lives 0.6 seconds.
            gold = Instantiate(Resources.Load<GameObject>(GlobalValue.carNumber.ToString()));
            gold.name = "ballss";
            gold.transform.position = new Vector3(player_position.x, player_position.y, 89);
            Destroy(gold.gameObject, 0.6f);

        }
    }
}
