// The start: does the engine's part and no more. It builds what the scene would hold, runs the
// frames in real time (the first one calls Start) and turns typed lines into taps:
//   NAME          taps the button of that public method
//   NAME = TEXT   types into the Text or InputField of that field (Tike = on|off for the toggle)
//   wait S        lets S seconds pass
//   show          prints each shown object, with its text or its sprite's size
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

var scene = Scene.Build();
Engine.Frame(0);
var lines = new BlockingCollection<string>();
new Thread(() => { string line; while ((line = Console.ReadLine()) != null) { lines.Add(line); } lines.CompleteAdding(); }) { IsBackground = true }.Start();
var clock = Stopwatch.StartNew();
double last = 0, waitUntil = 0;
while (!lines.IsCompleted || clock.Elapsed.TotalSeconds < waitUntil)
{
    Thread.Sleep(1000 / Math.Max(1, Application.targetFrameRate));
    double now = clock.Elapsed.TotalSeconds;
    Engine.Frame((float)(now - last)); last = now;
    while (now >= waitUntil && lines.TryTake(out string line))
    {
        if (line.StartsWith("wait ")) { waitUntil = now + double.Parse(line[5..], CultureInfo.InvariantCulture); }
        else { scene.Do(line); }
    }
}

/// <summary>What the scene would hold: two NetwokList objects, the send list and the receive list.</summary>
public class Scene
{
    public static readonly string[] Coins = { "BTC", "ETH", "USDT", "XRP", "LTC", "XEC", "SOL", "DOGE", "BNB", "TRX", "ATOM", "XLM" };
    public static readonly string[] Networks = { "BTC", "ERC20", "TRC20", "XRP", "LTC", "BCHA", "SOL", "DOGE", "BSC", "TRC20", "ATOM", "XLM" };
    static readonly string[] Hidden = "FirstPG HaveLastOrder InternetError SiteNotActive fixedreatePG delepepage menu HaveErrorInSubmit sendtata memo slidetwo slidethree slidefor slidefive slidesix slideseven".Split(' ');
    static readonly Dictionary<string, string> Starting = new() { ["selectcoin"] = "BTC", ["input"] = "0.01", ["enternetwork"] = "BTC", ["returncoin"] = "ETH", ["returnnetwork"] = "ERC20" };
    public NetwokList Send, Receive;

    /// <summary>The component that the script asks of each GameObject field.</summary>
    static Type Kind(string name) =>
        "inputfild inputMemo Einputfild EinputMemo TextID address memo forinput formemotext".Split(' ').Contains(name) ? typeof(InputField)
        : "slidetwoerror LastOrder stftext stntext fftext fntext confirmtext oidtext timer".Split(' ').Contains(name) ? typeof(Text)
        : "ecaptionImage rcaptionImage firstcoin twicecoin stimage fnimage".Split(' ').Contains(name) ? typeof(Image)
        : name == "Tike" ? typeof(Toggle) : null;

    /// <summary>Loads a fresh scene: one object per public field, shared by both lists.</summary>
    public static Scene Build()
    {
        Engine.Clear();
        var send = new GameObject { name = "top" }; var receive = new GameObject { name = "bottom" };
        var scene = new Scene { Send = send.AddComponent<NetwokList>(), Receive = receive.AddComponent<NetwokList>() };
        var made = new Dictionary<string, object> { ["top"] = send, ["networkup"] = send, ["bottom"] = receive, ["networkbottom"] = receive };
        foreach (var field in typeof(NetwokList).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // The receive coin's caption is one Text, read as returncoin and as selectcoinreturn.
            string name = field.Name == "selectcoinreturn" ? "returncoin" : field.Name;
            if (name == "Network") { scene.Send.Network = Panels(); scene.Receive.Network = Panels(); continue; }
            if (!made.TryGetValue(name, out object value)) { made[name] = value = Make(name, field.FieldType); }
            field.SetValue(scene.Send, value); field.SetValue(scene.Receive, value);
        }
        return scene;
    }

    static object Make(string name, Type type)
    {
        var go = new GameObject { name = name };
        go.SetActive(!Hidden.Contains(name));
        Component component = type != typeof(GameObject) ? go.AddComponent(type) : Kind(name) is Type kind ? go.AddComponent(kind) : null;
        if (component is Text text) { text.text = Starting.GetValueOrDefault(name, ""); }
        // The dropdowns' caption images show a coin icon: a blank placeholder here.
        if (component is Image image && name.Contains("caption")) { image.sprite = Sprite.Create(new Texture2D(64, 64), new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f)); }
        return type == typeof(GameObject) ? go : component;
    }

    /// <summary>64 panels, index 0 unused: one per coin, with a child Text naming its network.</summary>
    static GameObject[] Panels()
    {
        var panels = new GameObject[64];
        for (int i = 0; i < 64; i++)
        {
            panels[i] = new GameObject { name = i >= 1 && i <= Coins.Length ? Coins[i - 1] : "" };
            if (panels[i].name == "") { continue; }
            var network = new GameObject { name = "network" }; network.AddComponent<Text>().text = Networks[i - 1];
            panels[i].children.Add(network);
        }
        return panels;
    }

    public void Do(string line)
    {
        line = line.Trim();
        int equals = line.IndexOf(" = ");
        if (line == "show") { Show(); }
        else if (equals > 0) { Type(line[..equals].Trim(), line[(equals + 3)..]); }
        else if (typeof(NetwokList).GetMethod(line, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) is MethodInfo button)
        {
            try { button.Invoke(line == "netwoklistBOTTOM" ? Receive : Send, null); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }
        else { Console.WriteLine("No button or command: " + line); }
    }

    /// <summary>The object that a public field of the send list holds, or null.</summary>
    public GameObject Object(string field) => ObjectOf(typeof(NetwokList).GetField(field)?.GetValue(Send));

    static GameObject ObjectOf(object value) => value as GameObject ?? (value as Component)?.gameObject;

    void Type(string name, string text)
    {
        var go = Object(name);
        if (go?.GetComponent<Toggle>() is Toggle toggle) { toggle.isOn = text == "on"; }
        else if (go?.GetComponent<InputField>() is InputField field) { field.text = text; }
        else if (go?.GetComponent<Text>() is Text label) { label.text = text; }
        else { Console.WriteLine("No field to type into: " + name); }
    }

    public void Show()
    {
        var shown = new HashSet<GameObject>();
        foreach (var field in typeof(NetwokList).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var go = ObjectOf(field.GetValue(Send));
            if (go == null || !go.activeSelf || !shown.Add(go)) { continue; }
            string text = go.GetComponent<Text>()?.text ?? go.GetComponent<InputField>()?.text;
            Sprite sprite = go.GetComponent<Image>()?.sprite;
            Console.WriteLine(field.Name + (text != null ? " : " + text : "") + (sprite != null ? $" [sprite {sprite.rect.width}x{sprite.rect.height}]" : ""));
        }
        foreach (var (list, side) in new[] { (Send, "send"), (Receive, "receive") })
        {
            Console.WriteLine($"networks ({side}): " + string.Join(", ", list.Network.Where(p => p.activeSelf && p.name != "").Select(p => p.name + " " + p.GetComponentInChildren<Text>().text)));
        }
        Console.WriteLine();
    }
}
