/*
 * A test's run of the game: fresh statics, its own saved-data file, the scene and commands of the
 * start, and what the game printed. The game keeps static state, so tests run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Session
{
    // Each kind's right swipes, and swipes whose last one loses.
    public static Dictionary<string, (string right, string wrong)> Kinds = new Dictionary<string, (string, string)>
    {
        ["enemyLeft"] = ("left", "right"),
        ["enemyRight"] = ("right", "left"),
        ["enemyDont"] = ("", "left"),
        ["EnemyLeftLeft"] = ("left left", "left right"),
        ["EnemyRightRight"] = ("right right", "right left"),
        ["EnemyLeftLeftLeft"] = ("left left left", "left left right"),
        ["EnemyRightRightRight"] = ("right right right", "right right left"),
        ["EnemyRightLeft"] = ("right left", "right right"),
        ["EnemyLeftRight"] = ("left right", "left left"),
    };

    public Player player;
    public string file;
    public string started;
    StringWriter output = new StringWriter();
    int width;
    int height;

    public Session(string file = null, int width = 1080, int height = 1920, bool paid = false)
    {
        ResetStatics();
        this.file = PlayerPrefs.path = file ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        this.width = width;
        this.height = height;
        if (paid)
        {
            // A purchase on record, which the billing stand-in never makes itself.
            var record = typeof(Unibiller).Assembly.GetType("Unibill.Impl.PurchaseRecord");
            ((Dictionary<string, int>)record.GetField("counts", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))["removeads"] = 1;
        }
        Console.SetOut(output);
        player = new Player(width, height);
        started = output.ToString();
    }

    public Scene scene => player.scene;

    public string saved => File.ReadAllText(file);

    // The game quits and starts again on the same saved data.
    public Session Restart(bool paid = false) => new Session(file, width, height, paid);

    // Runs the start's commands; returns what they printed.
    public string Do(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (var command in commands)
        {
            player.Command(command);
        }
        return output.ToString();
    }

    public Vector2 At(string button) => Camera.main.WorldToScreenPoint(Player.Button(button).transform.position);

    // Waits for the next enemy to fall and returns its kind.
    public string NextEnemy()
    {
        for (int i = 0; i < 100; i++)
        {
            var enemy = player.Live().FirstOrDefault(Kinds.ContainsKey);
            if (enemy != null)
            {
                return enemy;
            }
            Do("wait 1");
        }
        throw new Exception("no enemy fell");
    }

    // Swipes each of the swipes; for none, waits for the enemy to pass. Returns what was printed.
    public string Swipes(string swipes)
    {
        var printed = string.Concat(swipes.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(swipe => Do("swipe " + swipe)));
        while (swipes == "" && player.Live().Contains("enemyDont"))
        {
            printed += Do("wait 1");
        }
        return printed;
    }

    // Waits until the round ends; returns what was printed.
    public string UntilRoundEnds()
    {
        var printed = "";
        for (int i = 0; i < 400 && Gameplay.gameOn; i++)
        {
            printed += Do("wait 1");
        }
        return printed;
    }

    static void ResetStatics()
    {
        foreach (var type in typeof(Engine).Assembly.GetTypes().Where(t => !t.IsDefined(typeof(CompilerGeneratedAttribute))))
        {
            foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!field.IsLiteral && !field.IsInitOnly)
                {
                    field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
                }
            }
            if (type.TypeInitializer != null)
            {
                var rerun = new DynamicMethod("rerun", null, null, typeof(Session).Module, true);
                var il = rerun.GetILGenerator();
                il.Emit(OpCodes.Call, type.TypeInitializer);
                il.Emit(OpCodes.Ret);
                rerun.Invoke(null, null);
            }
        }
    }
}
