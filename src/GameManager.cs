/*
 * Refreshes the coin and level labels every frame and shows the tutorial object for 3.7 seconds on
 * the first launch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public Text totalcoin;
    public Text levels;
    public GameObject tutorial;
    IEnumerator ishand()
    {
        tutorial.SetActive(true);
        yield return new WaitForSeconds(3.7f);
        tutorial.SetActive(false);
    }
    void Start()
    {
        if (PlayerPrefs.GetInt("abchardik") == 0)
        {
            StartCoroutine(ishand());
            
            PlayerPrefs.SetInt("abchardik", 1);
        }
    }
    void Update()
    {
        totalcoin.text = GlobalValue.totalCoin.ToString();
        // The label is the scene build index minus one, so index 3 shows Level 2.
        levels.text = "Level " + (Application.loadedLevel - 1);
    }
}
