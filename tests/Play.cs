using UnityEngine;
using UnityEngine.UI;

// The engine's state is global, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the scene as the start does, in game time, waiting out each request.</summary>
public abstract class Play
{
    protected Scene scene;

    protected Play()
    {
        File.Delete("PlayerPrefs.txt");
        Environment.SetEnvironmentVariable("WWW_SERVER", "http://127.0.0.1:9");
    }

    /// <summary>Loads the scene and runs its first frame, which calls Start.</summary>
    protected void Launch() { scene = Scene.Build(); Step(0); }

    protected static void Step(float seconds)
    {
        Engine.Frame(seconds);
        while (Engine.Frame(0)) { Thread.Sleep(2); }
    }

    protected static void Run(double seconds) { for (double t = 0; t < seconds - 1e-6; t += 0.05) { Step(0.05f); } }

    protected void Do(params string[] lines) { foreach (string line in lines) { scene.Do(line); Step(0); } }

    protected GameObject Object(string field) =>
        typeof(NetwokList).GetField(field).GetValue(scene.Send) is Component c ? c.gameObject : (GameObject)typeof(NetwokList).GetField(field).GetValue(scene.Send);

    protected bool Shown(string field) => Object(field).activeSelf;

    protected string Text(string field) => Object(field).GetComponent<Text>()?.text ?? Object(field).GetComponent<InputField>().text;
}
