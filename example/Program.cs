// Plays the engine's part: builds one scene of every job's scripts in code, wires their public
// fields as the editor would, starts them, then plays the commands read from standard input.
// Arguments KEY=VALUE are saved values, set before the scene starts: LEVEL1=3 MainMusic=0.
using System.Globalization;
using UnityEngine;

var scene = new Scene(args);
for (string line; (line = Console.ReadLine()) != null;)
    scene.Command(line);

/// <summary>
/// The scene: its objects by name, and the engine's frames and clicks.
/// </summary>
public class Scene
{
    readonly Dictionary<string, GameObject> objects = new();

    public GameObject this[string name] => objects[name];

    public Scene(params string[] saved)
    {
        foreach (var (name, x) in new[] { ("leftPos", -5f), ("centerPos", 0f), ("rightPos", 5f), ("welcomeScreen", 0f),
            ("lvl10", -5f), ("lvl20", -5f), ("lvl30", -5f), ("lvl40", -5f), ("lvl50", -5f), ("gameMusic", 0f) })
            Add(name, x);
        Button<startLeftButtonn>("LeftButton");
        Button<startRightButtonn>("RightBtn");
        // The arrows start hidden and off, as on the welcome screen.
        foreach (var arrow in new[] { this["LeftButton"], this["RightBtn"] })
        {
            arrow.GetComponent<Renderer>().material.color = Color.clear;
            arrow.GetComponent<Collider2D>().enabled = false;
        }
        foreach (var label in new[] { "start", "rate", "exit" })
            Button<StartLabelWork>(label);
        foreach (var level in new[] { "1", "2", "3" })
        {
            Button<ChooseLevel>(level);
            for (int star = 1; star <= 3; star++)
                Add($"{level}.star{star}").AddComponent<Renderer>();
        }
        foreach (var button in new[] { "musicBtn", "next", "home", "restart", "revive" })
            Button<smallbtn>(button);
        var horse = Add("horse");
        horse.tag = "Player";
        horse.AddComponent<HorseMovement>();
        Add("camera", 3).AddComponent<CameraTracksPlayer>();
        Add("ground").AddComponent<GroundMover>();
        Add("looper").AddComponent<BGLooper>();
        foreach (var (piece, width) in new[] { ("mountain", 0f), ("cloud", 0f), ("sky", 10f), ("Pipe", 2f) })
        {
            var o = Add(piece);
            o.tag = piece;
            o.AddComponent<BoxCollider2D>().size = new Vector2(width, 1);
        }

        // The editor's wiring: a GameObject field gets "<own name>.<field>" where there is one,
        // else the object named like the field; an AudioClip or Sprite field one named like it.
        foreach (var o in objects.Values)
        {
            var script = o.GetComponent<MonoBehaviour>();
            foreach (var field in script?.GetType().GetFields() ?? [])
            {
                if (field.FieldType == typeof(GameObject))
                    field.SetValue(script, objects.GetValueOrDefault($"{o.name}.{field.Name}") ?? objects.GetValueOrDefault(field.Name));
                else if (field.FieldType == typeof(AudioClip) || field.FieldType == typeof(Sprite))
                    field.SetValue(script, Activator.CreateInstance(field.FieldType, field.Name));
            }
        }
        foreach (var pair in saved.Select(arg => arg.Split('=')))
            PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
        Send("Start");
    }

    GameObject Add(string name, float x = 0)
    {
        var o = objects[name] = new GameObject(name);
        o.transform.position = new Vector3(x, 0, 0);
        return o;
    }

    void Button<T>(string name) where T : MonoBehaviour, new()
    {
        var o = Add(name);
        o.AddComponent<T>();
        o.AddComponent<SpriteRenderer>();
        o.AddComponent<Collider2D>();
        o.AddComponent<AudioSource>();
    }

    void Send(string message)
    {
        foreach (var o in objects.Values)
            o.SendMessage(message);
    }

    /// <summary>
    /// Frames of Time.fixedDeltaTime: the clock moves, then FixedUpdate and Update reach every object.
    /// </summary>
    public void Wait(float seconds)
    {
        for (int step = (int)Math.Round(seconds / Time.fixedDeltaTime); step > 0; step--)
        {
            Time.Advance(Time.fixedDeltaTime);
            Send("FixedUpdate");
            Send("Update");
        }
    }

    GameObject Find(string name)
    {
        if (!objects.TryGetValue(name, out var o))
            Console.WriteLine($"no object {name}");
        return o;
    }

    /// <summary>
    /// One line of input: send OBJECT MESSAGE [OTHER], wait SECONDS or show OBJECT.
    /// </summary>
    public void Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], CultureInfo.InvariantCulture, out float seconds))
            Wait(seconds);
        else if (words[0] == "send" && words.Length is 3 or 4)
        {
            // OTHER's collider is handed over, as in OnTriggerEnter2D.
            var target = Find(words[1]);
            var other = words.Length == 4 ? Find(words[3]) : null;
            if (target != null && (other != null || words.Length == 3))
                target.SendMessage(words[2], other?.GetComponent<Collider2D>());
        }
        else if (words[0] == "show" && words.Length == 2)
        {
            if (Find(words[1]) is GameObject o)
                Console.WriteLine($"{o.name} position {o.transform.position} scale {o.transform.localScale}"
                    + $" colour {o.GetComponent<Renderer>()?.material.color} collider {o.GetComponent<Collider2D>()?.enabled switch { true => "on", false => "off", _ => "none" }}"
                    + $" active {o.activeSelf} sprite {o.GetComponent<SpriteRenderer>()?.sprite?.name}");
        }
        else
            Console.WriteLine("commands: send OBJECT MESSAGE [OTHER], wait SECONDS, show OBJECT");
    }
}
