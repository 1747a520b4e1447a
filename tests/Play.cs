using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The engine's state is static: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays actions as the start reads them, on the start's scenes.</summary>
static class Play
{
    /// <summary>Runs the actions and returns the lines they printed.</summary>
    public static string[] run(params string[] actions) => printed(() => Array.ForEach(actions, Program.run));

    public static string[] printed(Action act)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            act();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    public static string[] repeat(string action, int times) => run(Enumerable.Repeat(action, times).ToArray());
    public static GameObject find(string name) => Scenes.find(name);
    public static bool shown(string name) => find(name).activeInHierarchy;
    public static string text(string name) => find(name).GetComponent<Text>().text;
}
