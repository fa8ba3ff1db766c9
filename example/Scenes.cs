/*
 * Builds each scene in code. Loading clears the engine, and then the sound object, the game
 * objects, their components and their button listeners are created by hand. Menu returns the shop
 * screen inactive and leaves showing it to the caller, while Level builds the level objects
 * active. Child and AddButton carry out the parenting and listener wiring for the objects that
 * hang under a parent.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes that Unity would load from the scene files, with the fields and onClick
/// listeners that the inspector would set.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The menu scene, build index 0. Returns the shop screen, closed until the menu opens it.
    /// </summary>
    public static GameObject Menu()
    {
        // Load must come first because it clears the object list; anything created before it would
        // be dropped.
        Engine.Load(0);
        AddSoundManager();
        GameObject screen = new GameObject("shop");
        // Deactivated before any component is added, so none of the shop's behaviours start or
        // update until something activates it.
        screen.SetActive(false);
        Ball_Selecttion shop = screen.AddComponent<Ball_Selecttion>();
        for (int k = 0; k < 20; k++)
        {
            shop.balls.Add(Child(screen, "ball" + k));
        }
        // Each listener is a method group bound to this shop instance now, so a tap later calls
        // into this same object.
        shop.btnnext1 = AddButton(screen, "next", shop.busfinalnext);
        shop.btnpre = AddButton(screen, "previous", shop.busfinalpre);
        shop.buyButton = AddButton(screen, "buy", shop.Buybutton).GetComponent<Button>();
        shop.ball_buy_coin = Child(screen, "ball_buy_coin");
        // Only the price text gets a component. It is reached by the path ball_buy_coin, coin,
        // price, and no shop field is assigned to it here.
        Child(Child(shop.ball_buy_coin, "coin"), "price").AddComponent<Text>();
        shop.select = AddButton(screen, "select", shop.Select).GetComponent<Button>();
        AddButton(screen, "back", shop.back);
        AddButton(screen, "plus", shop.isplus);
        shop.totalCoin = Child(screen, "coins").AddComponent<Text>();
        shop.internetpop = Child(screen, "internetpop");
        AddButton(shop.internetpop, "ok_internet", shop.ok_internet);
        shop.videopop = Child(screen, "videopop");
        AddButton(shop.videopop, "play", shop.play_now_video);
        AddButton(shop.videopop, "cancel", shop.video_cancel);
        shop.sorrypop = Child(screen, "sorrypop");
        AddButton(shop.sorrypop, "ok", shop.ok_btn);
        CarFunctionality bars = Child(screen, "bars").AddComponent<CarFunctionality>();
        bars.speedBar = Child(bars.gameObject, "speed").AddComponent<Scrollbar>();
        bars.handlingBar = Child(bars.gameObject, "handling").AddComponent<Scrollbar>();
        for (int k = 0; k < 20; k++)
        {
            // One speed and handling pair per ball: speed rises by 0.035 and handling falls by
            // 0.03, so ball 0 gets (0.3, 0.9) and ball 19 gets (0.965, 0.33).
            bars.functionalityValue.Add(new Vector3(0.3f + k * 0.035f, 0.9f - k * 0.03f, 0));
        }
        return screen;
    }

    /// <summary>
    /// A level scene with this build index.
    /// </summary>
    public static void Level(int buildIndex)
    {
        Engine.Load(buildIndex);
        AddSoundManager();
        // Everything in the level stays active, so GameManager, the coins, the balls and the
        // circle all start on the next frame; only the tutorial is hidden.
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.totalcoin = Child(manager.gameObject, "coins").AddComponent<Text>();
        manager.levels = Child(manager.gameObject, "level").AddComponent<Text>();
        manager.tutorial = Child(manager.gameObject, "tutorial");
        manager.tutorial.SetActive(false);
        // Player carries no behaviour. It exists as the other side of hit collisions and sits at
        // (1.5, -2, 0).
        new GameObject("Player").transform.position = new Vector3(1.5f, -2, 0);
        for (int k = 1; k <= 3; k++)
        {
            new GameObject("coin" + k).AddComponent<coin_get>();
            new GameObject("ball" + k).AddComponent<ball_touch_anim>();
        }
        new GameObject("circle").AddComponent<circle_rotate>();
    }

    /// <summary>
    /// Every scene builds its own sound object because Load clears the previous one. The clips are
    /// empty assets whose names show which event played.
    /// </summary>
    static void AddSoundManager()
    {
        GameObject sound = new GameObject("sound");
        SoundManager manager = sound.AddComponent<SoundManager>();
        manager.audioSource = sound.AddComponent<AudioSource>();
        manager.buttonTap = new AudioClip { name = "tap" };
        manager.ballSelect = new AudioClip { name = "select" };
        manager.buyBall = new AudioClip { name = "buy" };
        manager.videoClick = new AudioClip { name = "video" };
        manager.lineTouchOut = new AudioClip { name = "touch" };
        manager.getCoin = new AudioClip { name = "coin" };
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// Returns the GameObject rather than the Button, so callers that need the Button fetch it with
    /// GetComponent.
    /// </summary>
    static GameObject AddButton(GameObject parent, string name, UnityAction onClick)
    {
        GameObject button = Child(parent, name);
        button.AddComponent<Button>().onClick.AddListener(onClick);
        return button;
    }
}
