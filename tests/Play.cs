using UnityEngine;
using UnityEngine.UI;

// The engine's state is global, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the scene as the start does, in game time, waiting out each request.</summary>
public abstract class Play
{
    protected Scene scene;

    /// <summary>The stand-in exchange service, started once for the whole run.</summary>
    protected static readonly string Server = StartServer();

    protected Play()
    {
        File.Delete("PlayerPrefs.txt");
        Environment.SetEnvironmentVariable("WWW_SERVER", Server);
    }

    protected static string StartServer(params string[] options)
    {
        var app = ExchangeServer.Build(options.Append("--urls=http://127.0.0.1:0").ToArray());
        app.StartAsync().Wait();
        return app.Urls.First();
    }

    /// <summary>Loads the scene and runs its first frames: Start, then the replies to its requests.</summary>
    protected void Launch() { scene = Scene.Build(); Step(0); Step(0); }

    /// <summary>Launches and submits an order from slide two, after the given lines; returns its id.</summary>
    protected int Order(params string[] lines)
    {
        Launch();
        Do(lines);
        Do("Slider", "inputfild = 0x" + new string('a', 40), "submitwallet");
        return PlayerPrefs.GetInt("orderid");
    }

    protected static void Step(float seconds)
    {
        Engine.Frame(seconds);
        while (Engine.Frame(0)) { Thread.Sleep(2); }
    }

    protected static void Run(double seconds) { for (double t = 0; t < seconds - 1e-6; t += 0.05) { Step(0.05f); } }

    protected void Do(params string[] lines) { foreach (string line in lines) { scene.Do(line); Step(0); Step(0); } }

    protected GameObject Object(string field) => scene.Object(field);

    protected bool Shown(string field) => Object(field).activeSelf;

    protected string Text(string field) => Object(field).GetComponent<Text>()?.text ?? Object(field).GetComponent<InputField>().text;
}
