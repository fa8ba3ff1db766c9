using UnityEngine;

/// <summary>
/// Values shared by every scene. They are kept in PlayerPrefs, so the coins and the chosen ball
/// last across launches, as ball ownership does.
/// </summary>
public class GlobalValue
{
    public static int totalCoin
    {
        get { return PlayerPrefs.GetInt("totalCoin"); }
        set { PlayerPrefs.SetInt("totalCoin", value); }
    }

    /// <summary>
    /// Zero-based index of the chosen ball.
    /// </summary>
    public static int carNumber
    {
        get { return PlayerPrefs.GetInt("carNumber"); }
        set { PlayerPrefs.SetInt("carNumber", value); }
    }
}
