/*
 * Runs a paged shop screen for twenty balls, with one model from balls shown at a time at index i
 * and next and previous buttons moving between them. Ownership lives in two places: PlayerPrefs
 * keys "ball2" to "ball20" persist purchases, while the static IsBus flags, cleared in Start and
 * raised by BuyOrNot or a purchase, decide what isselect accepts in this session. Each frame
 * Update counts the price label up from 0 to the current page's price and refreshes the total coin
 * label from GlobalValue.totalCoin. Each button handler other than BuyOrNot plays a punch-scale
 * animation on the tapped button and starts a coroutine that does the work after a sound and, for
 * most, a 0.4 s wait. Buying subtracts from GlobalValue.totalCoin, and selecting writes the index
 * into GlobalValue.carNumber before hiding the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Ball_Selecttion : MonoBehaviour
{
    /// <summary>
    /// Next-page button. isnext hides it on the last index, 19, and ispre shows it again.
    /// </summary>
    public GameObject btnnext1;
    /// <summary>
    /// Previous-page button. Start and ispre hide it at index 0, and it is shown on every other
    /// page.
    /// </summary>
    public GameObject btnpre;
    /// <summary>
    /// Shown only while the current ball is still locked. BuyOrNot and a successful purchase always
    /// set it to the opposite of select.
    /// </summary>
    public Button buyButton;
    /// <summary>
    /// Shown when the current ball is owned. Tapping it runs isselect through Select.
    /// </summary>
    public Button select;
    private int buycoin = 0;
    /// <summary>
    /// Label that Update rewrites every frame with GlobalValue.totalCoin.
    /// </summary>
    public Text totalCoin;
    /// <summary>
    /// Price panel. Its first child's first child must carry a Text component, because
    /// SmoothTimeCoin and BuyOrNot write the price there. The end of BuyOrNot makes its active
    /// state match buyButton.
    /// </summary>
    public GameObject ball_buy_coin;
    /// <summary>
    /// Last price value computed by SmoothTimeCoin. BuyOrNot copies it, floored, into the price
    /// label.
    /// </summary>
    float coins = 0;
    /// <summary>
    /// Seconds since the last page change. It is the interpolation factor for SmoothTimeCoin, so
    /// values of 1 and above show the full price.
    /// </summary>
    float smoothTime = 0;
    public int vahicalIndex;
    /// <summary>
    /// Shown by iswaitvideo when Application.internetReachability is NotReachable, and closed again
    /// by ok_internet.
    /// </summary>
    public GameObject internetpop;
    /// <summary>
    /// Shown by iswaitvideo when a network is reachable, and closed by video_cancel.
    /// </summary>
    public GameObject videopop;
    /// <summary>
    /// Opened by isbuyball when GlobalValue.totalCoin is below the current price. ok_btn closes it.
    /// </summary>
    public GameObject sorrypop;

    /// <summary>
    /// Per-session ownership flags, where IsBusN belongs to index N-1. They are static, so every
    /// instance shares them, and isselect reads them. Start sets every flag except IsBus1 to false.
    /// After that, only BuyOrNot reading PlayerPrefs or a successful purchase raises one.
    /// </summary>
    public static bool IsBus1;
    public static bool IsBus2;
    public static bool IsBus3;
    public static bool IsBus4;
    public static bool IsBus5;
    public static bool IsBus6;
    public static bool IsBus7;
    public static bool IsBus8;
    public static bool IsBus9;
    public static bool IsBus10;
    public static bool IsBus11;
    public static bool IsBus12;
    public static bool IsBus13;
    public static bool IsBus14;
    public static bool IsBus15;
    public static bool IsBus16;
    public static bool IsBus17;
    public static bool IsBus18;
    public static bool IsBus19;
    public static bool IsBus20;


    /// <summary>
    /// Current page index into balls, kept between 0 and 19 by the buttons: next is hidden at 19
    /// and previous at 0. Index i maps to PlayerPrefs key "ball" + (i + 1) and to flag IsBus(i +
    /// 1), so index 4 uses "ball5" and IsBus5.
    /// </summary>
    public int i = 0;

    /// <summary>
    /// One model per page. The navigation loops activate balls[i], so the list needs an entry for
    /// every index the buttons can reach.
    /// </summary>
    public List<GameObject> balls = new List<GameObject>();

    /// <summary>
    /// Hides every pop-up, the buy button and its price, and marks only the first ball as usable.
    /// Ownership of the other balls is restored later from PlayerPrefs by BuyOrNot as each page is
    /// visited.
    /// </summary>
    void Start()
    {
        // Index 0 is owned from the start, so the first page needs no buy button and no price.
        buyButton.gameObject.SetActive(false);
        ball_buy_coin.SetActive(false);
        sorrypop.SetActive(false);
        internetpop.SetActive(false);
        videopop.SetActive(false);
        // Start does not call BuyOrNot, so on the first page the select button keeps whatever
        // visibility the scene gave it.
        IsBus1 = true;
        // Flags are cleared even for balls bought in earlier sessions. Such a ball becomes
        // selectable only after its page is visited and BuyOrNot finds its PlayerPrefs key set.
        IsBus2 = false;
        IsBus3 = false;
        IsBus4 = false;
        IsBus5 = false;
        IsBus6 = false;
        IsBus7 = false;
        IsBus8 = false;
        IsBus9 = false;
        IsBus10 = false;
        IsBus11 = false;
        IsBus12 = false;
        IsBus13 = false;
        IsBus14 = false;
        IsBus15 = false;
        IsBus16 = false;
        IsBus17 = false;
        IsBus18 = false;
        IsBus19 = false;
        IsBus20 = false;
        // Only the first ball is left active. All others are turned off.
        for (int t = 0; t < balls.Count; t++)
        {
            if (t == 0)
            {

                balls[0].gameObject.SetActive(true);
            }
            else
            {
                balls[t].gameObject.SetActive(false);
            }
        }
        // Index 0 has no previous page.
        btnpre.SetActive(false);
    }
    /// <summary>
    /// Runs every frame. It handles the Escape key, drives the price count-up for the current page
    /// and refreshes the total coin label.
    /// </summary>
    void Update()
    {

        // Escape is also what Unity reports for the Android back key. This path closes the panel
        // at once, with no sound or delay, unlike back().
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            gameObject.SetActive(false);
        }
        // Adds about one second per second of frame time. The value is reset to 0 on every page
        // change, which restarts the price count-up.
        smoothTime += Time.smoothDeltaTime;

        // Each page except 0 has a fixed price. isbuyball checks and deducts the same numbers, so
        // a price change must be made in both places. For example, at i = 3 the label shows 0 at
        // smoothTime 0, 62 at 0.5 and 125 from 1 onward.
        if (i == 1)
        {
            SmoothTimeCoin(50, smoothTime);
        }
        if (i == 2)
        {
            SmoothTimeCoin(100, smoothTime);
        }
        if (i == 3)
        {
            SmoothTimeCoin(125, smoothTime);
        }
        if (i == 4)
        {
            SmoothTimeCoin(150, smoothTime);
        }
        if (i == 5)
        {
            SmoothTimeCoin(200, smoothTime);
        }
        if (i == 6)
        {
            SmoothTimeCoin(225, smoothTime);
        }
        if (i == 7)
        {
            SmoothTimeCoin(250, smoothTime);
        }
        if (i == 8)
        {
            SmoothTimeCoin(275, smoothTime);
        }
        if (i == 9)
        {
            SmoothTimeCoin(300, smoothTime);
        }
        if (i == 10)
        {
            SmoothTimeCoin(325, smoothTime);
        }
        if (i == 11)
        {
            SmoothTimeCoin(350, smoothTime);
        }
        if (i == 12)
        {
            SmoothTimeCoin(400, smoothTime);
        }
        if (i == 13)
        {
            SmoothTimeCoin(425, smoothTime);
        }
        if (i == 14)
        {
            SmoothTimeCoin(450, smoothTime);
        }
        if (i == 15)
        {
            SmoothTimeCoin(475, smoothTime);
        }
        if (i == 16)
        {
            SmoothTimeCoin(500, smoothTime);
        }
        if (i == 17)
        {
            SmoothTimeCoin(550, smoothTime);
        }
        if (i == 18)
        {
            SmoothTimeCoin(600, smoothTime);
        }
        if (i == 19)
        {
            SmoothTimeCoin(800, smoothTime);
        }

        // Because this runs every frame, a purchase that lowers GlobalValue.totalCoin shows up on
        // the next frame with no extra code.
        totalCoin.text = GlobalValue.totalCoin.ToString();
    }

    /// <summary>
    /// Moves forward one page. The tap sound plays and i is incremented before the yield. After the
    /// yield, the method restarts the price count-up, zeroes the timer of the first
    /// CarFunctionality in the scene, shows only balls[i], sets the two navigation buttons and
    /// refreshes the buy and select state.
    /// </summary>
    IEnumerator isnext()
    {
        FindObjectOfType<SoundManager>().onButtonTap();
        i++;
        // A zero-second wait still suspends the coroutine, so the rest of this method runs on a
        // later frame.
        yield return new WaitForSeconds(0);
        smoothTime = 0;
        // Needs a CarFunctionality in the scene. FindObjectOfType returns null when none exists,
        // and this assignment would then throw.
        FindObjectOfType<CarFunctionality>().timer = 0;
        for (int t = 0; t < balls.Count; t++)
        {
            if (t == i)
            {
                balls[t].gameObject.SetActive(true);
            }
            else
            {
                balls[t].gameObject.SetActive(false);
            }
        }
        // On the last index only the previous button stays visible. Any other page reached by
        // moving forward cannot be index 0, so both buttons show.
        if (i == 19)
        {
            btnnext1.SetActive(false);
            btnpre.SetActive(true);
        }
        else
        {
            btnnext1.SetActive(true);
            btnpre.SetActive(true);
        }
        // Has to run after i changes so that BuyOrNot reads the PlayerPrefs key of the new page.
        // smoothTime is already 0 by this point.
        BuyOrNot();
    }

    /// <summary>
    /// Handler for the next button. It punches the scale of
    /// EventSystem.current.currentSelectedGameObject, the button just clicked, by 0.5 on x and y
    /// over 0.8 s, then starts isnext.
    /// </summary>
    public void busfinalnext()
    {
        iTween.PunchScale(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.8f));
        StartCoroutine(isnext());
    }

    /// <summary>
    /// Mirror of isnext that moves back one page. It hides the previous button on reaching index 0
    /// and otherwise shows both buttons, then refreshes through BuyOrNot.
    /// </summary>
    IEnumerator ispre()
    {
        FindObjectOfType<SoundManager>().onButtonTap();
        i--;
        yield return new WaitForSeconds(0);
        smoothTime = 0;
        FindObjectOfType<CarFunctionality>().timer = 0;
        for (int t = 0; t < balls.Count; t++)
        {
            Debug.Log(t);
            if (t == i)
            {
                balls[t].gameObject.SetActive(true);
            }
            else
            {
                balls[t].gameObject.SetActive(false);
            }
        }
        // At index 0 there is nothing earlier, so only next stays visible.
        if (i == 0)
        {
            btnpre.SetActive(false);
            btnnext1.SetActive(true);
        }
        else
        {
            btnnext1.SetActive(true);
            btnpre.SetActive(true);
        }
        BuyOrNot();
    }

    /// <summary>
    /// Handler for the previous button. It plays the same punch animation as the other handlers,
    /// then starts ispre.
    /// </summary>
    public void busfinalpre()
    {
        iTween.PunchScale(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.8f));
        StartCoroutine(ispre());
    }

    /// <summary>
    /// Waits 0.4 s after the select sound, then commits the current ball if its IsBus flag is true:
    /// it stores i in GlobalValue.carNumber and hides the panel. Each branch tests a different
    /// index, so at most one can fire. If the flag is false, nothing happens and the panel stays
    /// open. For example, i = 4 with IsBus5 true sets carNumber to 4.
    /// </summary>
    IEnumerator isselect()
    {
        FindObjectOfType<SoundManager>().onballselect();

        yield return new WaitForSeconds(0.4f);
        // The index 0 branch also logs the stored number.
        if (IsBus1 == true && i == 0)
        {
            GlobalValue.carNumber = i;
            gameObject.SetActive(false);
            Debug.Log(GlobalValue.carNumber);
        }
        if (IsBus2 == true && i == 1)
        {
            GlobalValue.carNumber = i;
            gameObject.SetActive(false);

        }
        if (IsBus3 == true && i == 2)
        {
            GlobalValue.carNumber = i;
            gameObject.SetActive(false);

        }
        if (IsBus4 == true && i == 3)
        {
            GlobalValue.carNumber = i;
            gameObject.SetActive(false);

        }
        if (IsBus5 == true && i == 4)
        {
            GlobalValue.carNumber = i;
            gameObject.SetActive(false);

        }
        if (IsBus6 == true && i == 5)
        {
            GlobalValue.carNumber = i;
            gameObject.SetActive(false);

        }
        if (IsBus7 == true && i == 6)
        {
            GlobalValue.carNumber = i;
            gameObject.SetActive(false);

        }
        if (IsBus8 == true && i == 7)
        {
            GlobalValue.carNumber = i;
            gameObject.SetActive(false);

        }
        if (IsBus9 == true && i == 8)
        {
            GlobalValue.carNumber = i;
            gameObject.SetActive(false);

        }
        if (IsBus10 == true && i == 9)
        {
            GlobalValue.carNumber = i;
            gameObject.SetActive(false);

        }
        if (IsBus11 == true && i == 10)
        {
            GlobalValue.carNumber = i;
            gameObject.SetActive(false);

        }
        if (IsBus12 == true && i == 11)
        {
            GlobalValue.carNumber = i;
            gameObject.SetActive(false);

        }
        if (IsBus13 == true && i == 12)
        {
            GlobalValue.carNumber = i;
            gameObject.SetActive(false);

        }
        if (IsBus14 == true && i == 13)
        {
            GlobalValue.carNumber = i;
            gameObject.SetActive(false);

        }
        if (IsBus15 == true && i == 14)
        {
            GlobalValue.carNumber = i;
            gameObject.SetActive(false);

        }
        if (IsBus16 == true && i == 15)
        {
            GlobalValue.carNumber = i;
            gameObject.SetActive(false);

        }
        if (IsBus17 == true && i == 16)
        {
            GlobalValue.carNumber = i;
            gameObject.SetActive(false);

        }
        if (IsBus18 == true && i == 17)
        {
            GlobalValue.carNumber = i;
            gameObject.SetActive(false);

        }
        if (IsBus19 == true && i == 18)
        {
            GlobalValue.carNumber = i;
            gameObject.SetActive(false);

        }
        if (IsBus20 == true && i == 19)
        {
            GlobalValue.carNumber = i;
            gameObject.SetActive(false);

        }
    }

    /// <summary>
    /// Handler for the select button. It plays the punch animation, then starts isselect.
    /// </summary>
    public void Select()
    {
        iTween.PunchScale(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.8f));
        StartCoroutine(isselect());
    }

    /// <summary>
    /// After the buy sound and a 0.4 s wait, runs the branch for the current index, but only while
    /// that ball's key is still 0. If GlobalValue.totalCoin covers the price, it saves the key as
    /// 1, deducts the price, swaps buy for select, raises the flag and hides the price. Otherwise
    /// it opens sorrypop and charges nothing. Index 0 has no branch. Example: at i = 3 with 130
    /// coins, ball4 becomes 1 and 5 coins remain.
    /// </summary>
    IEnumerator isbuyball()
    {
        FindObjectOfType<SoundManager>().onbuyballs();

        yield return new WaitForSeconds(0.4f);
        // Because of the key check, a tap on a ball that is already bought charges nothing.
        if (i == 1 && PlayerPrefs.GetInt("ball2") == 0)
        {
            if (GlobalValue.totalCoin >= 50)
            {
                PlayerPrefs.SetInt("ball2", 1);
                GlobalValue.totalCoin -= 50;
                select.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(false);
                IsBus2 = true;
                ball_buy_coin.SetActive(false);
            }
            else
            {
                sorrypop.SetActive(true);
                Debug.Log("clikc");
            }
        }
        // Same pattern for index 2 at 100 coins, saved under "ball3". Later branches only change
        // the index, key, flag and price.
        if (i == 2 && PlayerPrefs.GetInt("ball3") == 0)
        {
            if (GlobalValue.totalCoin >= 100)
            {
                PlayerPrefs.SetInt("ball3", 1);
                GlobalValue.totalCoin -= 100;
                select.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(false);
                IsBus3 = true;
                ball_buy_coin.SetActive(false);
            }
            else
            {
                sorrypop.SetActive(true);
                Debug.Log("clikc");
            }
        }
        if (i == 3 && PlayerPrefs.GetInt("ball4") == 0)
        {
            Debug.Log("clikc");

            if (GlobalValue.totalCoin >= 125)
            {
                PlayerPrefs.SetInt("ball4", 1);
                GlobalValue.totalCoin -= 125;
                select.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(false);
                IsBus4 = true;
                ball_buy_coin.SetActive(false);
            }
            else
            {
                sorrypop.SetActive(true);
                Debug.Log("clikc");
            }
        }
        if (i == 4 && PlayerPrefs.GetInt("ball5") == 0)
        {
            if (GlobalValue.totalCoin >= 150)
            {
                PlayerPrefs.SetInt("ball5", 1);
                GlobalValue.totalCoin -= 150;
                Debug.Log("clikc");
                select.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(false);
                IsBus5 = true;
                ball_buy_coin.SetActive(false);
            }
            else
            {
                sorrypop.SetActive(true);
                Debug.Log("clikc");
            }
        }
        if (i == 5 && PlayerPrefs.GetInt("ball6") == 0)
        {
            if (GlobalValue.totalCoin >= 200)
            {
                PlayerPrefs.SetInt("ball6", 1);
                GlobalValue.totalCoin -= 200;
                select.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(false);
                IsBus6 = true;
                ball_buy_coin.SetActive(false);
            }
            else
            {
                sorrypop.SetActive(true);
                Debug.Log("clikc");
            }
        }
        if (i == 6 && PlayerPrefs.GetInt("ball7") == 0)
        {
            if (GlobalValue.totalCoin >= 225)
            {
                PlayerPrefs.SetInt("ball7", 1);
                GlobalValue.totalCoin -= 225;
                select.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(false);
                IsBus7 = true;
                ball_buy_coin.SetActive(false);
            }
            else
            {
                sorrypop.SetActive(true);
                Debug.Log("clikc");
            }
        }
        if (i == 7 && PlayerPrefs.GetInt("ball8") == 0)
        {
            if (GlobalValue.totalCoin >= 250)
            {
                PlayerPrefs.SetInt("ball8", 1);
                GlobalValue.totalCoin -= 250;
                select.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(false);
                IsBus8 = true;
                ball_buy_coin.SetActive(false);
            }
            else
            {
                sorrypop.SetActive(true);
                Debug.Log("clikc");
            }
        }
        if (i == 8 && PlayerPrefs.GetInt("ball9") == 0)
        {
            if (GlobalValue.totalCoin >= 275)
            {
                PlayerPrefs.SetInt("ball9", 1);
                GlobalValue.totalCoin -= 275;
                select.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(false);
                IsBus9 = true;
                ball_buy_coin.SetActive(false);
            }
            else
            {
                sorrypop.SetActive(true);
                Debug.Log("clikc");
            }
        }
        if (i == 9 && PlayerPrefs.GetInt("ball10") == 0)
        {
            if (GlobalValue.totalCoin >= 300)
            {
                PlayerPrefs.SetInt("ball10", 1);
                GlobalValue.totalCoin -= 300;
                select.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(false);
                IsBus10 = true;
                ball_buy_coin.SetActive(false);
            }
            else
            {
                sorrypop.SetActive(true);
                Debug.Log("clikc");
            }
        }
        if (i == 10 && PlayerPrefs.GetInt("ball11") == 0)
        {
            if (GlobalValue.totalCoin >= 325)
            {
                PlayerPrefs.SetInt("ball11", 1);
                GlobalValue.totalCoin -= 325;
                select.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(false);
                IsBus11 = true;
                ball_buy_coin.SetActive(false);
            }
            else
            {
                sorrypop.SetActive(true);
                Debug.Log("clikc");
            }
        }
        if (i == 11 && PlayerPrefs.GetInt("ball12") == 0)
        {
            if (GlobalValue.totalCoin >= 350)
            {
                PlayerPrefs.SetInt("ball12", 1);
                GlobalValue.totalCoin -= 350;
                select.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(false);
                IsBus12 = true;
                ball_buy_coin.SetActive(false);
            }
            else
            {
                sorrypop.SetActive(true);
                Debug.Log("clikc");
            }
        }
        if (i == 12 && PlayerPrefs.GetInt("ball13") == 0)
        {
            if (GlobalValue.totalCoin >= 400)
            {
                PlayerPrefs.SetInt("ball13", 1);
                GlobalValue.totalCoin -= 400;
                select.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(false);
                IsBus13 = true;
                ball_buy_coin.SetActive(false);
            }
            else
            {
                sorrypop.SetActive(true);
                Debug.Log("clikc");
            }
        }
        if (i == 13 && PlayerPrefs.GetInt("ball14") == 0)
        {
            if (GlobalValue.totalCoin >= 425)
            {
                PlayerPrefs.SetInt("ball14", 1);
                GlobalValue.totalCoin -= 425;
                select.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(false);
                IsBus14 = true;
                ball_buy_coin.SetActive(false);
            }
            else
            {
                sorrypop.SetActive(true);
                Debug.Log("clikc");
            }
        }
        if (i == 14 && PlayerPrefs.GetInt("ball15") == 0)
        {
            if (GlobalValue.totalCoin >= 450)
            {
                PlayerPrefs.SetInt("ball15", 1);
                GlobalValue.totalCoin -= 450;
                select.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(false);
                IsBus15 = true;
                ball_buy_coin.SetActive(false);
            }
            else
            {
                sorrypop.SetActive(true);
                Debug.Log("clikc");
            }
        }
        if (i == 15 && PlayerPrefs.GetInt("ball16") == 0)
        {
            if (GlobalValue.totalCoin >= 475)
            {
                PlayerPrefs.SetInt("ball16", 1);
                GlobalValue.totalCoin -= 475;
                select.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(false);
                IsBus16 = true;
                ball_buy_coin.SetActive(false);
            }
            else
            {
                sorrypop.SetActive(true);
                Debug.Log("clikc");
            }
        }
        if (i == 16 && PlayerPrefs.GetInt("ball17") == 0)
        {
            if (GlobalValue.totalCoin >= 500)
            {
                PlayerPrefs.SetInt("ball17", 1);
                GlobalValue.totalCoin -= 500;
                select.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(false);
                IsBus17 = true;
                ball_buy_coin.SetActive(false);
            }
            else
            {
                sorrypop.SetActive(true);
                Debug.Log("clikc");
            }
        }
        if (i == 17 && PlayerPrefs.GetInt("ball18") == 0)
        {
            if (GlobalValue.totalCoin >= 550)
            {
                PlayerPrefs.SetInt("ball18", 1);
                GlobalValue.totalCoin -= 550;
                select.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(false);
                IsBus18 = true;
                ball_buy_coin.SetActive(false);
                // The last three branches also close sorrypop on success, so a "not enough coins"
                // popup left open from an earlier tap disappears. The earlier branches leave it as
                // it is.
                sorrypop.SetActive(false);

            }

            else
            {
                sorrypop.SetActive(true);
                Debug.Log("clikc");
            }
        }
        if (i == 18 && PlayerPrefs.GetInt("ball19") == 0)
        {
            if (GlobalValue.totalCoin >= 600)
            {
                PlayerPrefs.SetInt("ball19", 1);
                GlobalValue.totalCoin -= 600;
                select.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(false);
                IsBus19 = true;
                ball_buy_coin.SetActive(false);
                sorrypop.SetActive(false);
            }
            else
            {
                sorrypop.SetActive(true);
                Debug.Log("clikc");
            }
        }
        if (i == 19 && PlayerPrefs.GetInt("ball20") == 0)
        {
            if (GlobalValue.totalCoin >= 800)
            {
                PlayerPrefs.SetInt("ball20", 1);
                GlobalValue.totalCoin -= 800;
                select.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(false);
                IsBus20 = true;
                ball_buy_coin.SetActive(false);
                sorrypop.SetActive(false);
            }
            else
            {
                sorrypop.SetActive(true);
                Debug.Log("clikc");
            }
        }
    }
    /// <summary>
    /// Closes the not-enough-coins popup 0.4 s after the tap sound.
    /// </summary>
    IEnumerator ok_waitbtn()
    {
        FindObjectOfType<SoundManager>().onButtonTap();
        yield return new WaitForSeconds(0.4f);

        sorrypop.SetActive(false);
    }
    /// <summary>
    /// Handler for the popup's OK button. It plays the punch animation, then starts ok_waitbtn.
    /// </summary>
    public void ok_btn()
    {
        iTween.PunchScale(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.8f));
        StartCoroutine(ok_waitbtn());
    }

    /// <summary>
    /// Handler for the buy button. It plays the punch animation, then starts isbuyball, which reads
    /// i after its 0.4 s wait.
    /// </summary>
    public void Buybutton()
    {
        iTween.PunchScale(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.8f));
        StartCoroutine(isbuyball());
    }

    /// <summary>
    /// Sets up the buttons for the current index. If the ball is locked, it shows buy and its price
    /// and hides select. If it is owned, it does the reverse and raises the matching IsBus flag, so
    /// isselect will accept the ball later in this session.
    /// </summary>
    public void BuyOrNot()
    {
        // Index 0 needs no key. It always gets the select button, no price, and IsBus1 raised
        // again.
        if (i == 0)
        {
            buyButton.gameObject.SetActive(false);
            ball_buy_coin.SetActive(false);
            IsBus1 = true;
            select.gameObject.SetActive(true);
        }
        if (i == 1)
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so a ball that was never bought is
            // treated as locked.
            if (PlayerPrefs.GetInt("ball2") == 0)
            {
                buyButton.gameObject.SetActive(true);
                select.gameObject.SetActive(false);
                // At this point coins still holds the count-up result from before the page change.
                // Update overwrites the label from the next frame, starting near 0 because
                // smoothTime was just reset.
                ball_buy_coin.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = Mathf.Floor(coins).ToString();
            }
            else
            {
                buyButton.gameObject.SetActive(false);
                select.gameObject.SetActive(true);
                // Raising the flag here is what lets isselect accept a ball bought in an earlier
                // session.
                IsBus2 = true;
            }
        }
        if (i == 2)
        {
            if (PlayerPrefs.GetInt("ball3") == 0)
            {
                buyButton.gameObject.SetActive(true);
                select.gameObject.SetActive(false);
                ball_buy_coin.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = Mathf.Floor(coins).ToString();
            }
            else
            {
                buyButton.gameObject.SetActive(false);
                select.gameObject.SetActive(true);
                IsBus3 = true;
            }
        }
        if (i == 3)
        {
            if (PlayerPrefs.GetInt("ball4") == 0)
            {
                buyButton.gameObject.SetActive(true);
                select.gameObject.SetActive(false);
                ball_buy_coin.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = Mathf.Floor(coins).ToString();
            }
            else
            {
                buyButton.gameObject.SetActive(false);
                select.gameObject.SetActive(true);
                IsBus4 = true;
            }
        }
        if (i == 4)
        {
            if (PlayerPrefs.GetInt("ball5") == 0)
            {
                buyButton.gameObject.SetActive(true);
                select.gameObject.SetActive(false);
                ball_buy_coin.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = Mathf.Floor(coins).ToString();
            }
            else
            {
                buyButton.gameObject.SetActive(false);
                select.gameObject.SetActive(true);
                IsBus5 = true;
            }
        }
        if (i == 5)
        {
            if (PlayerPrefs.GetInt("ball6") == 0)
            {
                buyButton.gameObject.SetActive(true);
                select.gameObject.SetActive(false);
                ball_buy_coin.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = Mathf.Floor(coins).ToString();
            }
            else
            {
                buyButton.gameObject.SetActive(false);
                select.gameObject.SetActive(true);
                IsBus6 = true;
            }
        }
        if (i == 6)
        {
            if (PlayerPrefs.GetInt("ball7") == 0)
            {
                buyButton.gameObject.SetActive(true);
                select.gameObject.SetActive(false);
                ball_buy_coin.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = Mathf.Floor(coins).ToString();
            }
            else
            {
                buyButton.gameObject.SetActive(false);
                select.gameObject.SetActive(true);
                IsBus7 = true;
            }
        }
        if (i == 7)
        {
            if (PlayerPrefs.GetInt("ball8") == 0)
            {
                buyButton.gameObject.SetActive(true);
                select.gameObject.SetActive(false);
                ball_buy_coin.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = Mathf.Floor(coins).ToString();
            }
            else
            {
                buyButton.gameObject.SetActive(false);
                select.gameObject.SetActive(true);
                IsBus8 = true;
            }
        }
        if (i == 8)
        {
            if (PlayerPrefs.GetInt("ball9") == 0)
            {
                buyButton.gameObject.SetActive(true);
                select.gameObject.SetActive(false);
                ball_buy_coin.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = Mathf.Floor(coins).ToString();
            }
            else
            {
                buyButton.gameObject.SetActive(false);
                select.gameObject.SetActive(true);
                IsBus9 = true;
            }
        }
        if (i == 9)
        {
            if (PlayerPrefs.GetInt("ball10") == 0)
            {
                buyButton.gameObject.SetActive(true);
                select.gameObject.SetActive(false);
                ball_buy_coin.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = Mathf.Floor(coins).ToString();
            }
            else
            {
                buyButton.gameObject.SetActive(false);
                select.gameObject.SetActive(true);
                IsBus10 = true;
            }
        }
        if (i == 10)
        {
            if (PlayerPrefs.GetInt("ball11") == 0)
            {
                buyButton.gameObject.SetActive(true);
                select.gameObject.SetActive(false);
                ball_buy_coin.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = Mathf.Floor(coins).ToString();
            }
            else
            {
                buyButton.gameObject.SetActive(false);
                select.gameObject.SetActive(true);
                IsBus11 = true;
            }
        }
        if (i == 11)
        {
            if (PlayerPrefs.GetInt("ball12") == 0)
            {
                buyButton.gameObject.SetActive(true);
                select.gameObject.SetActive(false);
                ball_buy_coin.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = Mathf.Floor(coins).ToString();
            }
            else
            {
                buyButton.gameObject.SetActive(false);
                select.gameObject.SetActive(true);
                IsBus12 = true;
            }
        }
        if (i == 12)
        {
            if (PlayerPrefs.GetInt("ball13") == 0)
            {
                buyButton.gameObject.SetActive(true);
                select.gameObject.SetActive(false);
                ball_buy_coin.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = Mathf.Floor(coins).ToString();
            }
            else
            {
                buyButton.gameObject.SetActive(false);
                select.gameObject.SetActive(true);
                IsBus13 = true;
            }
        }
        if (i == 13)
        {
            if (PlayerPrefs.GetInt("ball14") == 0)
            {
                buyButton.gameObject.SetActive(true);
                select.gameObject.SetActive(false);
                ball_buy_coin.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = Mathf.Floor(coins).ToString();
            }
            else
            {
                buyButton.gameObject.SetActive(false);
                select.gameObject.SetActive(true);
                IsBus14 = true;
            }
        }
        if (i == 14)
        {
            if (PlayerPrefs.GetInt("ball15") == 0)
            {
                buyButton.gameObject.SetActive(true);
                select.gameObject.SetActive(false);
                ball_buy_coin.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = Mathf.Floor(coins).ToString();
            }
            else
            {
                buyButton.gameObject.SetActive(false);
                select.gameObject.SetActive(true);
                IsBus15 = true;
            }
        }
        if (i == 15)
        {
            if (PlayerPrefs.GetInt("ball16") == 0)
            {
                buyButton.gameObject.SetActive(true);
                select.gameObject.SetActive(false);
                ball_buy_coin.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = Mathf.Floor(coins).ToString();
            }
            else
            {
                buyButton.gameObject.SetActive(false);
                select.gameObject.SetActive(true);
                IsBus16 = true;
            }
        }
        if (i == 16)
        {
            if (PlayerPrefs.GetInt("ball17") == 0)
            {
                buyButton.gameObject.SetActive(true);
                select.gameObject.SetActive(false);
                ball_buy_coin.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = Mathf.Floor(coins).ToString();
            }
            else
            {
                buyButton.gameObject.SetActive(false);
                select.gameObject.SetActive(true);
                IsBus17 = true;
            }
        }
        if (i == 17)
        {
            if (PlayerPrefs.GetInt("ball18") == 0)
            {
                buyButton.gameObject.SetActive(true);
                select.gameObject.SetActive(false);
                ball_buy_coin.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = Mathf.Floor(coins).ToString();
            }
            else
            {
                buyButton.gameObject.SetActive(false);
                select.gameObject.SetActive(true);
                IsBus18 = true;
            }
        }
        if (i == 18)
        {
            if (PlayerPrefs.GetInt("ball19") == 0)
            {
                buyButton.gameObject.SetActive(true);
                select.gameObject.SetActive(false);
                ball_buy_coin.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = Mathf.Floor(coins).ToString();
            }
            else
            {
                buyButton.gameObject.SetActive(false);
                select.gameObject.SetActive(true);
                IsBus19 = true;
            }
        }
        if (i == 19)
        {
            if (PlayerPrefs.GetInt("ball20") == 0)
            {
                buyButton.gameObject.SetActive(true);
                select.gameObject.SetActive(false);
                ball_buy_coin.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = Mathf.Floor(coins).ToString();
            }
            else
            {
                buyButton.gameObject.SetActive(false);
                select.gameObject.SetActive(true);
                IsBus20 = true;
            }
        }
        // The price label shows only beside the buy button, that is for a locked ball.
        ball_buy_coin.SetActive(buyButton.gameObject.activeSelf);
    }

    /// <summary>
    /// Mathf.Lerp clamps time to the range 0 to 1, so the price climbs linearly from 0 to
    /// targetCoin over the first second after a page change and then holds. Flooring keeps the
    /// label whole. For example, targetCoin 800 at time 0.25 gives 200.
    /// </summary>
    void SmoothTimeCoin(int targetCoin, float time)
    {
        coins = Mathf.Lerp(0, targetCoin, time);
        ball_buy_coin.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = Mathf.Floor(coins).ToString();
    }

    /// <summary>
    /// Hides the panel 0.4 s after the tap sound. Deactivation is the last step, so the coroutine
    /// stopping along with its GameObject skips nothing.
    /// </summary>
    IEnumerator iswaitback()
    {
        FindObjectOfType<SoundManager>().onButtonTap();
        yield return new WaitForSeconds(0.4f);
        gameObject.SetActive(false);

    }

    /// <summary>
    /// Handler for the back button. It plays the punch animation, then starts iswaitback.
    /// </summary>
    public void back()
    {
        iTween.PunchScale(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.8f));
        StartCoroutine(iswaitback());
    }

    /// <summary>
    /// After the video-click sound and a 0.4 s wait, chooses a popup based on reachability.
    /// Application.internetReachability only reports whether a network route exists, not whether a
    /// later request will succeed.
    /// </summary>
    IEnumerator iswaitvideo()
    {
        FindObjectOfType<SoundManager>().onvideoclick();
        yield return new WaitForSeconds(0.4f);

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            internetpop.SetActive(true);
        }
        else
        {
            videopop.SetActive(true);
        }

    }

    /// <summary>
    /// Handler for the plus button. It plays the punch animation, then starts iswaitvideo.
    /// </summary>
    public void isplus()
    {
        iTween.PunchScale(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.8f));
        StartCoroutine(iswaitvideo());
    }

    /// <summary>
    /// Closes the no-internet popup 0.4 s after the tap sound.
    /// </summary>
    IEnumerator iswaitinter_ok()
    {
        FindObjectOfType<SoundManager>().onButtonTap();
        yield return new WaitForSeconds(0.4f);

        internetpop.SetActive(false);


    }

    /// <summary>
    /// Handler for the no-internet popup's OK button. It plays the punch animation, then starts
    /// iswaitinter_ok.
    /// </summary>
    public void ok_internet()
    {
        iTween.PunchScale(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.8f));
        StartCoroutine(iswaitinter_ok());
    }

    /// <summary>
    /// Closes the video popup 0.4 s after the tap sound.
    /// </summary>
    IEnumerator video_cancal()
    {
        FindObjectOfType<SoundManager>().onButtonTap();
        yield return new WaitForSeconds(0.4f);
        videopop.SetActive(false);

    }

    /// <summary>
    /// Handler for the video popup's cancel button. It plays the punch animation, then starts
    /// video_cancal.
    /// </summary>
    public void video_cancel()
    {
        iTween.PunchScale(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.8f));
        StartCoroutine(video_cancal());
    }

    /// <summary>
    /// After the video-click sound and a 0.4 s wait, calls the static AdsCotroller.isshowvideo.
    /// videopop is not closed here.
    /// </summary>
    IEnumerator play_video()
    {
        FindObjectOfType<SoundManager>().onvideoclick();
        yield return new WaitForSeconds(0.4f);

        AdsCotroller.isshowvideo();


    }

    /// <summary>
    /// Handler for the play-video button. It plays the punch animation, then starts play_video.
    /// </summary>
    public void play_now_video()
    {
        iTween.PunchScale(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.8f));
        StartCoroutine(play_video());
    }

}
