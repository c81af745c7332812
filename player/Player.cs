/*
 * The start plays the engine's part: it builds the scene, runs its frames, turns typed commands
 * into touches and key presses as a finger would make them, and prints what the screen shows.
 */
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public class Player
{
    public Scene scene;
    public bool quit;

    public Player(int width, int height)
    {
        Screen.width = width;
        Screen.height = height;
        Application.quitting += () => quit = true;
        scene = new Scene();
        Frame();
    }

    // Runs one command: tap NAME, swipe left|right, wait N or back; then shows the screen.
    public void Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "tap":
                Tap(words[1]);
                break;
            case "swipe":
                Swipe(words[1] == "left" ? -1 : 1);
                break;
            case "wait":
                for (int i = int.Parse(words[1]); i > 0; i--)
                {
                    Frame();
                }
                break;
            case "back":
                Input.keyPressed = KeyCode.Escape;
                Frame();
                Input.keyPressed = KeyCode.None;
                break;
            default:
                Console.WriteLine("commands: tap NAME, swipe left, swipe right, wait N, back");
                return;
        }
        if (quit)
        {
            Console.WriteLine("the game quit");
        }
        else
        {
            Show();
        }
    }

    public void Frame()
    {
        if (!quit)
        {
            Engine.Frame();
        }
    }

    public void Show()
    {
        var gui = scene.gui;
        var buttons = Object.FindObjectsOfType<BoxCollider2D>();
        var panels = new[] { gui.mainMenu, gui.optionsMenu, gui.googlePlus, gui.otherLORSADEX, gui.howToPlayFade, gui.gameGUI }
            .Where(panel => panel.activeInHierarchy)
            .Select(panel => panel.name + string.Concat(buttons
                .Where(button => button.transform.parent == panel.transform)
                .Select(button => " " + button.gameObject.name + SpriteName(button))));
        Console.WriteLine("screen: " + string.Join(" | ", panels));
        Console.WriteLine("texts: " + string.Join(", ", Object.FindObjectsOfType<TextMesh>().Select(text => text.gameObject.name + " " + text.text)));
        Console.WriteLine("live: " + string.Join(", ", Live().GroupBy(name => name).Select(group => group.Key + (group.Count() > 1 ? " x" + group.Count() : ""))));
    }

    // The names of the live copies of prefabs: enemies, fills, explosions and banners.
    public string[] Live() => Object.FindObjectsOfType<Transform>()
        .Where(t => t.parent == null && t.gameObject.name.EndsWith("(Clone)"))
        .Select(t => t.gameObject.name.Replace("(Clone)", "")).ToArray();

    static string SpriteName(Component button)
    {
        var sprite = button.GetComponent<SpriteRenderer>()?.sprite;
        return sprite == null ? "" : "(" + sprite.name + ")";
    }

    // The active button of that name, or null.
    public static BoxCollider2D Button(string name) =>
        Object.FindObjectsOfType<BoxCollider2D>().FirstOrDefault(b => b.tag == "Button" && b.gameObject.name == name);

    void Tap(string name)
    {
        var button = Button(name);
        if (button == null)
        {
            Console.WriteLine("no button " + name + " on the screen");
            return;
        }
        Vector2 at = Camera.main.WorldToScreenPoint(button.transform.position);
        Finger(at, TouchPhase.Began);
        Finger(at, TouchPhase.Ended);
        Frame();
    }

    // From mid-screen, 40% of the screen's width toward smaller (-1) or larger (1) x.
    void Swipe(float direction)
    {
        float x = Screen.width / 2f, y = Screen.height / 2f, reach = Screen.width * 0.4f * direction;
        Finger(new Vector2(x, y), TouchPhase.Began);
        Finger(new Vector2(x + reach / 2, y), TouchPhase.Moved);
        Finger(new Vector2(x + reach, y), TouchPhase.Ended);
        Frame();
    }

    // One frame with one finger at that screen point.
    public void Finger(Vector2 at, TouchPhase phase)
    {
        Input.touches = new[] { new Touch { position = at, phase = phase } };
        Frame();
        Input.touches = new Touch[0];
    }
}
