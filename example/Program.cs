// The start of the game. It plays the Unity engine's part for the scripts in src/: builds the scenes
// and prefabs from the project's own components, turns typed lines into input, contacts and button
// presses, runs the frames and prints what a player would see.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Builds the build list and the prefabs and loads the Main Menu before any input is read; after
// that, each line on standard input is one command until input ends.
Game.Start();
for (string line; (line = Console.ReadLine()) != null;)
{
    // A bad command, such as an unknown object name for touch or a missing number, prints its
    // message and the loop goes on to the next line.
    try
    {
        Game.Do(line);
    }
    catch (Exception e)
    {
        Console.WriteLine(e.Message);
    }
}

public static class Game
{
    /// <summary>
    /// The scene ball and the Ball prefab share these two materials, since MakeBall hands the same
    /// pair to each; Show prints the name of whichever one a renderer holds.
    /// </summary>
    static readonly Material mainColor = new Material { name = "BallColor" }, changeColor = new Material { name = "FogColor" };
    /// <summary>
    /// Indexed by a brick's extra hits: hits 0 gets the first colour and hits 2 the third, so hits
    /// must stay within 0 to 2.
    /// </summary>
    static readonly Color[] brickColors = { new Color(1f, 0f, 0f, 1f), new Color(0f, 1f, 0f, 1f), new Color(0f, 0f, 1f, 1f) };
    /// <summary>
    /// Set by Prefabs before any scene is built, so every brick, in a scene or as a prefab, gets
    /// the same smoke prefab.
    /// </summary>
    static GameObject smoke;

    /// <summary>A new player: the build list, the prefabs, and the Main Menu loaded.</summary>
    public static void Start()
    {
        Host.Clear();
        Screen.width = 1600;
        SceneManager.scenes.Clear();
        SceneManager.scenes.Add(("Main Menu", Menu));
        // The build index equals the level number: 0 is the Main Menu, 1 to 35 are Level 1 to
        // Level 35, and 36 is Lose.
        for (int i = 1; i <= 35; i++)
        {
            // A fresh copy on each pass, because the loop's i is one variable shared by every
            // lambda; without the copy, each scene would build Level(36).
            int level = i;
            SceneManager.scenes.Add(("Level " + level, () => Level(level)));
        }
        SceneManager.scenes.Add(("Lose", Lose));
        Prefabs();
        // This only marks scene 0 as pending; the Frame below builds the menu at its end, so the
        // menu's Start and Update first run on the next frame.
        SceneManager.LoadScene(0);
        Host.Frame();
    }

    /// <summary>One command; each is one frame unless it says otherwise.</summary>
    public static void Do(string line)
    {
        // At most four parts, so the last keeps its spaces: "press Menu LoadLevel Level 2" passes
        // "Level 2". An empty line gives one empty word and falls through to the help text.
        string[] words = line.Split(' ', 4);
        switch (words[0])
        {
            case "mouse": Input.mousePosition = new Vector3(float.Parse(words[1]), 0f, 0f); break;
            // click stands for the left button released and rclick for the right button pressed;
            // both last one frame, because Host.Frame clears them at its end.
            case "click": Input.given.Add("up0"); break;
            case "rclick": Input.given.Add("down1"); break;
            case "escape": Input.given.Add("Escape"); break;
            case "jump": Input.given.Add("Jump"); break;
            case "touch": Host.Contact(Find(words[1]), Find(words[2])); break;
            case "press": Find(words[1]).SendMessage(words[2], words.Length > 3 ? words[3] : null); break;
            // The match ignores case, so "finished" gives ShowResult.Finished; like seed, frames
            // and show, this command returns without running a frame.
            case "ad": Advertisement.result = Enum.Parse<ShowResult>(words[1], true); return;
            case "seed": UnityEngine.Random.InitState(int.Parse(words[1])); return;
            case "frames":
                for (int i = 0; i < int.Parse(words[1]); i++)
                    Host.Frame();
                return;
            case "show": Show(); return;
            default: Console.WriteLine("commands: mouse X, click, rclick, escape, jump, touch A B, press OBJECT METHOD [ARG], ad finished|skipped|failed, seed N, frames N, show"); return;
        }
        // Input given above is read during this frame and cleared at its end; touch and press have
        // already delivered their messages, and the frame then runs Update and removes what was
        // destroyed.
        Host.Frame();
    }

    /// <summary>
    /// Takes the first match in list order among live, active objects; when nothing matches it
    /// throws, and the command loop prints the message.
    /// </summary>
    public static GameObject Find(string name) =>
        Host.objects.Find(o => o && o.activeSelf && o.name == name) ?? throw new ArgumentException("no active object named " + name);

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName + " (" + Application.loadedLevel + ")");
        foreach (GameObject o in Host.objects.Where(o => o && o.activeSelf))
        {
            string line = o.name + " " + o.transform.position;
            if (o.transform.localScale != new Vector3(1f, 1f, 1f))
                line += " scale " + o.transform.localScale;
            if (o.GetComponent<Rigidbody2D>() is Rigidbody2D body)
                line += " velocity " + body.velocity;
            // GetComponent<Renderer> also matches a SpriteRenderer, whose material Game never
            // sets, so the pattern keeps bricks from printing a material.
            if (o.GetComponent<Renderer>()?.material is Material material)
                line += " material " + material.name;
            if (o.GetComponent<SpriteRenderer>() is SpriteRenderer sprite)
                line += " sprite " + sprite.sprite.name + " colour " + sprite.color;
            if (o.GetComponent<ParticleSystem>() is ParticleSystem particles)
                line += " colour " + particles.startColor;
            if (o.GetComponent<Light>() is Light light)
                line += " light " + light.color;
            if (o.GetComponent<AudioSource>() is AudioSource audio)
                line += " mute " + audio.mute;
            if (o.GetComponent<Text>() is Text text)
                line += " text \"" + text.text + "\"";
            Console.WriteLine(line);
        }
    }

    static GameObject Make(string name, string tag = "Untagged", float x = 0f, float y = 0f)
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y, 0f);
        return made;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void Music()
    {
        GameObject music = Make("Music", "music");
        music.AddComponent<AudioSource>();
        music.AddComponent<DontDestoryOnLoad>();
    }

    static void Menu()
    {
        Music();
        Make("Menu").AddComponent<Level_Manager>();
        Unlocker unlocker = Make("Levels").AddComponent<Unlocker>();
        GameObject[] buttons = Enumerable.Range(1, 10).Select(i => Make("Level" + i + "Button")).ToArray();
        foreach (GameObject button in buttons)
            button.SetActive(false);
        (unlocker.levelOne, unlocker.levelTwo, unlocker.levelThree, unlocker.levelFour, unlocker.levelFive) = (buttons[0], buttons[1], buttons[2], buttons[3], buttons[4]);
        (unlocker.levelSix, unlocker.levelSeven, unlocker.levelEight, unlocker.levelNine, unlocker.levelTen) = (buttons[5], buttons[6], buttons[7], buttons[8], buttons[9]);
        GameObject highScore = Make("HighScore");
        highScore.AddComponent<Text>();
        highScore.AddComponent<HighScore>();
        Make("Logo").AddComponent<Rotation>().multiplay = 30;
    }

    static void Level(int number)
    {
        Make("Light", "Light").AddComponent<Light>().color = new Color(1f, 1f, 1f, 1f);
        GameObject paddle = Make("Paddle", "Paddle", 8f, 0.5f);
        paddle.transform.localScale = new Vector3(0.16f, 0.26f, 1f);
        paddle.AddComponent<Collider2D>();
        paddle.AddComponent<Paddle>();
        MakeBall();
        // hits counts the hits beyond the first: Brick1 breaks in one hit, Brick2 in two and
        // Brick3 in three, six hits for the whole level.
        MakeBrick("Brick1", 0, 4f, 6f);
        MakeBrick("Brick2", 1, 12f, 6f);
        MakeBrick("Brick3", 2, 8.5f, 4f);
        GameObject stone = Make("Stone", "Unbreakable", 6f, 9f);
        stone.AddComponent<Collider2D>();
        stone.AddComponent<Brick>();
        foreach (var (wall, x, y) in new[] { ("WallLeft", 0f, 6f), ("WallRight", 16f, 6f), ("WallTopLeft", 4f, 12f), ("WallTopRight", 12f, 12f) })
            Make(wall, wall, x, y).AddComponent<Collider2D>();
        GameObject floor = Make("Base", "Untagged", 8f, -0.5f);
        // A trigger, so a touch with the floor sends OnTriggerEnter2D to both sides instead of
        // OnCollisionEnter2D.
        floor.AddComponent<Collider2D>().isTrigger = true;
        floor.AddComponent<Base_Collider>();
        GameObject hud = Make("HUD");
        hud.AddComponent<Text>();
        hud.AddComponent<ShowText>();
        GameObject pauseText = Make("PauseText");
        pauseText.AddComponent<Text>().text = "Paused";
        Make("Pause").AddComponent<MainMenu>().pauseText = pauseText;
        Make("LevelManager").AddComponent<Level_Manager>();
        // Only levels 1 to 10 save progress, under the keys Level01 to Level10, which matches the
        // ten menu buttons; number 3 gives "Level03".
        if (number <= 10)
        {
            GameControl progress = Make("Progress").AddComponent<GameControl>();
            progress.code = "Level" + number.ToString("00");
            progress.levelNumber = number;
        }
        Music();
    }

    static void Lose()
    {
        Make("LevelManager").AddComponent<Level_Manager>();
        Make("Ad").AddComponent<AdManager>().levelLoad = "Main Menu";
        Make("RandomAd").AddComponent<AdManagerRandom>();
        Music();
    }

    static GameObject MakeBall()
    {
        GameObject ball = Make("Ball", "Ball", 8.5f, 0.77f);
        ball.AddComponent<Renderer>();
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<Collider2D>();
        Ball script = ball.AddComponent<Ball>();
        script.mainColor = mainColor;
        script.changeColor = changeColor;
        script.collideSound = Clip("collide");
        return ball;
    }

    /// <summary>A breakable brick that takes hits + 1 hits.</summary>
    static GameObject MakeBrick(string name, int hits, float x, float y)
    {
        GameObject brick = Make(name, "Breakable", x, y);
        brick.AddComponent<Collider2D>();
        SpriteRenderer look = brick.AddComponent<SpriteRenderer>();
        look.sprite = new Sprite { name = "brick" };
        look.color = brickColors[hits];
        Brick script = brick.AddComponent<Brick>();
        script.hittingOne = Clip("hit");
        script.end = Clip("end");
        // One crack sprite per extra hit: hits 2 gives crack1 and crack2, and hits 0 gives an
        // empty array.
        script.hitSprites = Enumerable.Range(1, hits).Select(i => new Sprite { name = "crack" + i }).ToArray();
        script.smokePartical = smoke;
        script.pickAbleObj = new GameObject[11];
        return brick;
    }

    /// <summary>Takes the object out of the scene and, when a key is given, puts it in Resources.</summary>
    static GameObject Prefab(GameObject prefab, string key = null)
    {
        // Once out of Host.objects, the prefab is never found and never gets Start or Update, and
        // it survives every load because Flush only destroys objects in that list; components
        // added later still get Awake.
        Host.objects.Remove(prefab);
        if (key != null)
            Resources.prefabs[key] = prefab;
        return prefab;
    }

    /// <summary>A falling pickup, tagged with its name, with a trigger collider.</summary>
    static GameObject Pickup(string key)
    {
        // The name drops the spaces, but the tag and the Resources key keep them: "0 hitExtraLine"
        // makes an object named 0hitExtraLine that is tagged "0 hitExtraLine".
        GameObject pickup = Prefab(Make(key.Replace(" ", ""), key), key);
        pickup.AddComponent<Collider2D>().isTrigger = true;
        // At speed 2, ten frames of 0.02 move a pickup down 0.4.
        pickup.AddComponent<PowerUpDrop>().speed = 2f;
        return pickup;
    }

    static T Pickup<T>(string key) where T : MonoBehaviour, new()
    {
        T script = Pickup(key).AddComponent<T>();
        // T must have a public instance field named pickUp; without one, GetField returns null and
        // this line throws.
        typeof(T).GetField("pickUp").SetValue(script, Clip("pickup"));
        return script;
    }

    static void Prefabs()
    {
        Resources.prefabs.Clear();
        smoke = Prefab(Make("Smoke"));
        smoke.AddComponent<ParticleSystem>();
        Prefab(MakeBall(), "Ball");
        Pickup<Widder>("Widder");
        Pickup<Star>("Star");
        Pickup<ExtraBall>("ExtraBall");
        Pickup<Pepper>("Pepper");
        Pickup<Narrow>("Narrow");
        Pickup<Fog>("Fog");
        Pickup<ExtraLife>("ExtraLife");
        Pickup<Sun>("Sun");
        // Each pass pairs an ExtraLine pickup with the brick prefab it names: pass 1 makes "1
        // hitExtraLine" with lineName Line1, and a Line1 brick that takes two hits.
        for (int hits = 0; hits < 3; hits++)
        {
            Pickup<ExtraLine>(hits + " hitExtraLine").lineName = "Line" + hits;
            Prefab(MakeBrick("Line" + hits, hits, 0f, 0f), "Line" + hits);
        }
    }
}
