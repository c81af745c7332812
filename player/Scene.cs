/*
 * The game's one scene, built in code as the engine would load it on the phone: every script in
 * src/ on the object its code implies, its public fields wired; art and sounds are blank named
 * placeholders. Panels hold their buttons as children tagged "Button" with a box collider, each at
 * its own place on the screen.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the whole scene in code once, from Player's constructor, before the first frame runs.
/// Make creates every object, named, parented and placed at (x, y, 0); Panel adds tagged buttons
/// with colliders under a panel, and Child, Toggle, Text and Source then find or extend those
/// objects so that each script's public fields point at them. Prefabs for fills, explosions,
/// enemies and banners are flagged root objects handed to those fields. Engine.Frame gives a script
/// Awake and Start only in a frame where its object is active, so every field wired here is in
/// place before any of them runs.
/// </summary>
public class Scene
{
    /// <summary>
    /// Player.Show reads this manager's panel fields to list the screen.
    /// </summary>
    public GUIManager gui;
    public InputManager input;
    public AudioManager audio;
    public ResolutionManager resolution;
    public Gameplay gameplay;
    public GifSequence gifSequence;

    public Scene()
    {
        // Camera.main is the first Camera found, and Player.Tap maps button positions through it:
        // at 1080 by 1920 with orthographicSize 5 one unit is 192 pixels, so the button at (-2, 4)
        // is tapped at (156, 1728).
        Make("Main Camera", null, 0, 0).AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        gui = Make("GUIManager", null, 0, 0).AddComponent<GUIManager>();
        input = Make("InputManager", null, 0, 0).AddComponent<InputManager>();
        // Touch mode matches Player, which sends only touches and the back key and never sets the
        // mouse fields of Input.
        input.guiManager = gui;
        input.useTouch = true;
        // Kept as a holder so the menu's sound sources below become its named children.
        var sounds = Make("AudioManager", null, 0, 0);
        audio = sounds.AddComponent<AudioManager>();
        resolution = Make("ResolutionManager", null, 0, 0).AddComponent<ResolutionManager>();

        var scenery = Make("scenery", null, 0, 0).transform;
        // The background is 6 by 10 units; the view at 1080 by 1920 is 10 units high and 5.625
        // wide.
        resolution.toScale = new[] { Make("background", scenery, 0, 0).transform };
        resolution.toScale[0].localScale = new Vector3(6, 10, 1);
        resolution.toReposition = new[] { Make("leftWall", scenery, -3, 0).transform, Make("rightWall", scenery, 3, 0).transform };
        resolution.toCenter = new[] { Make("logo", scenery, 1, 4.5f).transform };
        resolution.scale4x5 = 0.8003731f;
        resolution.scale3x4 = 0.75f;
        resolution.scale2x3 = 0.6660448f;
        resolution.scale10x16 = 0.625f;
        resolution.scale9x16 = 0.5634328f;
        resolution.scale16x9 = 1.777778f;
        resolution.scale3x5 = 0.6007463f;
        resolution.scaleNOOKTablet = 0.5858209f;
        resolution.scaleNOOKTablet2 = 0.5391791f;

        var mainMenu = Panel("mainMenu", true, ("PlayNow", -2, 4), ("Options", -1, 4), ("LeaderBoards", 0, 4), ("RateThisApp", 1, 4),
            ("Twitter", 2, 4), ("TweetScore", -2, 3), ("ShareScore", -1, 3), ("Website1", 0, 3));
        gui.mainMenu = mainMenu;
        var best = Make("bestScore", mainMenu.transform, 1, 3);
        // The chained assignment gives SetBestScore and the GUI manager one and the same TextMesh.
        gui.playerBestScoreText = best.AddComponent<SetBestScore>().bestScoreText = best.AddComponent<TextMesh>();
        var title = Make("title", mainMenu.transform, 2, 3);
        title.AddComponent<SpriteRenderer>();
        title.AddComponent<FadeInOut>();

        gui.optionsMenu = Panel("optionsMenu", false, ("AudioEnabler", -2, 2), ("MusicEnabler", -1, 2), ("GPlusToggle", 0, 2),
            ("AdsLocation", 1, 2), ("NoAds", 2, 2), ("RestorePurchase", -2, 1), ("BackOptions", -1, 1));
        var options = gui.optionsMenu.transform;
        // Each Toggle fills the manager's sprite pair in argument order, audioOn at 0 and audioOff
        // at 1, and returns a renderer on the button Panel made above, so the name must match one
        // given to Panel.
        gui.audioButton = Toggle(options, "AudioEnabler", out gui.audioButtonTextures, "audioOn", "audioOff");
        gui.musicButton = Toggle(options, "MusicEnabler", out gui.musicButtonTextures, "musicOn", "musicOff");
        gui.GPlusToggleButton = Toggle(options, "GPlusToggle", out gui.GPlusToggleButtonTextures, "signedIn", "signedOut");
        gui.adsLocationButton = Toggle(options, "AdsLocation", out gui.adsLocationButtonTextures, "adsBottom", "adsTop");
        gui.noAds = Child(options, "NoAds").transform;
        // It has no collider and no Button tag, so it can never be tapped and Show does not list
        // it.
        gui.noAdsThanks = Make("noAdsThanks", options, 2, 1).transform;
        gui.noAdsThanks.gameObject.SetActive(false);

        gui.googlePlus = Panel("googlePlus", false, ("GPlusToggle", -1, -1), ("Back", 1, -1));

        gui.otherLORSADEX = Panel("otherLORSADEX", false, ("Website", -1, -2), ("Website1", 0, -2), ("closeOtherLORSADEX", 1, -2));
        // The banners are root prefabs, not children of the panel, so they are reached only
        // through these fields; the promo banner shares game 0 with the first banner.
        gifSequence = gui.otherLORSADEX.AddComponent<GifSequence>();
        gifSequence.gameBanner = Enumerable.Range(0, 5).Select(game => Banner("banner" + game, game)).ToArray();
        gifSequence.promoGameBanner = Banner("promoBanner", 0);

        // A bare object with no buttons, placed at (0, 1) and hidden at first; Show still lists it
        // as a panel whenever it is active.
        gui.howToPlayFade = Make("howToPlayFade", null, 0, 1);
        gui.howToPlayFade.AddComponent<SpriteRenderer>();
        gui.howToPlayFade.AddComponent<FadeAfterTime>().howLong = 3;
        gui.howToPlayFade.SetActive(false);

        gui.gameGUI = Panel("gameGUI", false, ("GoButton", -1, -4), ("BackFromGame", 1, -4));
        var game = gui.gameGUI.transform;
        gameplay = gui.gameGUI.AddComponent<Gameplay>();
        gameplay.replayButton = Child(game, "GoButton");
        gameplay.backButton = Child(game, "BackFromGame");
        // Text returns the TextMesh and writes its object to the out field, with the score at y
        // 4.3 and the high score at 3.4, near the top of the 5-unit half height.
        gameplay.playerScoreText = Text(game, "score", 0, 4.3f, out gameplay.scoreVisible);
        gameplay.playerHighScoreText = Text(game, "highScore", 0, 3.4f, out gameplay.highScoreVisible);
        gameplay.swipeIndicator = Make("swipeIndicator", game, 0, 0);
        // The hint is a child of the indicator, one unit below it, so it follows the indicator's
        // active state.
        var hint = Make("swipeHint", gameplay.swipeIndicator.transform, 0, -1);
        hint.AddComponent<SpriteRenderer>();
        hint.AddComponent<SwipeFadeAfterTime>();
        // These two plain objects get the point and game-music AudioSources themselves below, not
        // on child objects.
        gameplay.GameMusicPlayer = Make("GameMusicPlayer", game, 0, 0);
        gameplay.PointPlayer = Make("PointPlayer", game, 0, 0);

        audio.musicPlayer = Source(sounds, "menuMusic", "menuMusic");
        // With a null clip, Play prints just "sound: " until a script assigns a clip.
        audio.buttonPlayer = Source(sounds, "buttonPlayer", null);
        audio.shrinkPopPlayer = Source(sounds, "shrinkPopPlayer", null);
        audio.EnemyExplodePlayer = Source(sounds, "EnemyExplodePlayer", null);
        audio.EnemyCrashPlayer = Source(sounds, "EnemyCrashPlayer", null);
        audio.WhooshPlayer = Source(sounds, "WhooshPlayer", null);
        audio.ScorePlayer = Source(gameplay.PointPlayer, null, null);
        audio.GameMusicPlayer = Source(gameplay.GameMusicPlayer, null, "gameMusic");
        audio.menuClickClip = new AudioClip { name = "menuClick" };
        audio.enemyExplode = new AudioClip { name = "enemyExplode" };
        audio.gameOver = new AudioClip { name = "gameOver" };
        audio.point = new AudioClip { name = "point" };
        audio.enemyCrash = new[] { new AudioClip { name = "crash1" }, new AudioClip { name = "crash2" } };
        audio.enemyDrop = new[] { new AudioClip { name = "drop1" }, new AudioClip { name = "drop2" } };

        // One explosion prefab serves all three explode fields; the fill prefabs are tagged
        // leftFill, rightFill or, for the three lose fills, fillLose.
        var explode = Prefab("explosion", "Explode");
        var fills = new (string field, GameObject prefab)[]
        {
            ("enemySquareExplode", explode), ("enemySquareExplodeL", explode), ("enemySquareExplodeR", explode),
            ("enemyLeftFill", Fill<EnemyLeftFill>("leftFill", "leftFill")),
            ("enemyRightFill", Fill<EnemyRightFill>("rightFill", "rightFill")),
            ("enemyLeftFillLose", Fill<EnemyLeftFillLose>("leftFillLose", "fillLose")),
            ("enemyRightFillLose", Fill<EnemyRightFillLose>("rightFillLose", "fillLose")),
            ("enemyBottomFillLose", Fill<EnemyBottomFill>("bottomFillLose", "fillLose")),
        };
        // A local function so it can reach fills. Each fill field is set only if T declares a
        // public field of that name, while minSwipeDistX and minSwipeDistY must exist as float
        // fields or the call fails. Each piece becomes a child tagged as given.
        GameObject Enemy<T>(string name, params (string tag, float x, float y)[] pieces) where T : MonoBehaviour, new()
        {
            var enemy = Prefab(name, "Untagged");
            var script = enemy.AddComponent<T>();
            foreach (var (field, prefab) in fills)
            {
                typeof(T).GetField(field)?.SetValue(script, prefab);
            }
            typeof(T).GetField("minSwipeDistX").SetValue(script, 100f);
            typeof(T).GetField("minSwipeDistY").SetValue(script, 100f);
            foreach (var (tag, x, y) in pieces)
            {
                Make("piece", enemy.transform, x, y).tag = tag;
            }
            return enemy;
        }
        // Only enemyDont gets a trail.
        var dont = Enemy<enemyDont>("enemyDont");
        var trail = dont.AddComponent<TrailRenderer>();
        trail.time = 0.5f;
        trail.startWidth = 1;
        // The multi-square enemies stack their pieces 0.6 units apart; EnemyLeftRight reuses the
        // EnemyRightLeft script with its L and R pieces swapped.
        gameplay.enemySquare = new[]
        {
            Enemy<enemyLeft>("enemyLeft"),
            Enemy<enemyRight>("enemyRight"),
            dont,
            Enemy<EnemyLeftLeft>("EnemyLeftLeft", ("EnemySquare", 0, 0), ("EnemySquare", 0, 0.6f)),
            Enemy<EnemyRightRight>("EnemyRightRight", ("EnemySquare", 0, 0), ("EnemySquare", 0, 0.6f)),
            Enemy<EnemyLeftLeftLeft>("EnemyLeftLeftLeft", ("EnemySquare", 0, 0), ("EnemySquare", 0, 0.6f), ("EnemySquare", 0, 1.2f)),
            Enemy<EnemyRightRightRight>("EnemyRightRightRight", ("EnemySquare", 0, 0), ("EnemySquare", 0, 0.6f), ("EnemySquare", 0, 1.2f)),
            Enemy<EnemyRightLeft>("EnemyRightLeft", ("EnemySquareR", -0.35f, 0), ("EnemySquareL", 0.35f, 0)),
            Enemy<EnemyRightLeft>("EnemyLeftRight", ("EnemySquareL", -0.35f, 0), ("EnemySquareR", 0.35f, 0)),
        };
    }

    /// <summary>
    /// Parents first, then places the object at (x, y) with z 0; a null parent makes a root object.
    /// </summary>
    static GameObject Make(string name, Transform parent, float x, float y)
    {
        var made = new GameObject(name);
        made.transform.SetParent(parent);
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }

    /// <summary>
    /// Marked as a prefab and kept as a named root object; with no (Clone) in its name, Player.Live
    /// does not count it.
    /// </summary>
    static GameObject Prefab(string name, string tag)
    {
        var prefab = Make(name, null, 0, 0);
        prefab.tag = tag;
        prefab.isPrefab = true;
        return prefab;
    }

    /// <summary>
    /// Buttons get a 0.8 by 0.8 collider and sit one unit apart, so neighbouring colliders leave a
    /// 0.2 gap; the panel's active state is set only after its children exist.
    /// </summary>
    static GameObject Panel(string name, bool active, params (string name, float x, float y)[] buttons)
    {
        var panel = Make(name, null, 0, 0);
        foreach (var (button, x, y) in buttons)
        {
            var made = Make(button, panel.transform, x, y);
            made.tag = "Button";
            made.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
        }
        panel.SetActive(active);
        return panel;
    }

    static GameObject Child(Transform parent, string name) => parent.Find(name).gameObject;

    static SpriteRenderer Toggle(Transform panel, string button, out Sprite[] sprites, params string[] names)
    {
        sprites = names.Select(name => new Sprite { name = name }).ToArray();
        return Child(panel, button).AddComponent<SpriteRenderer>();
    }

    static TextMesh Text(Transform parent, string name, float x, float y, out GameObject shown)
    {
        shown = Make(name, parent, x, y);
        shown.AddComponent<Renderer>();
        var layer = shown.AddComponent<SetRenderingLayer>();
        layer.sortingLayer = "UI";
        layer.sortingOrder = 5;
        return shown.AddComponent<TextMesh>();
    }

    /// <summary>
    /// A null name adds the source to the holder itself instead of to a new child; a null clip
    /// leaves the source without one.
    /// </summary>
    static AudioSource Source(GameObject holder, string name, string clip)
    {
        var source = (name == null ? holder : Make(name, holder.transform, 0, 0)).AddComponent<AudioSource>();
        source.clip = clip == null ? null : new AudioClip { name = clip };
        return source;
    }

    static GameObject Fill<T>(string name, string tag) where T : MonoBehaviour, new()
    {
        var fill = Prefab(name, tag);
        fill.AddComponent<T>();
        return fill;
    }

    /// <summary>
    /// Each banner gets 30 frame sprites, named from "banner0 frame 1" to "banner0 frame 30" for
    /// the first, and its own renderer in the gif field.
    /// </summary>
    static GameObject Banner(string name, int game)
    {
        var banner = Prefab(name, "Untagged");
        var gif = banner.AddComponent<GifSequence01>();
        gif.gif = banner.AddComponent<SpriteRenderer>();
        gif.gifTextures = Enumerable.Range(1, 30).Select(frame => new Sprite { name = name + " frame " + frame }).ToArray();
        gif.game = game;
        return banner;
    }
}
