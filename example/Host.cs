using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

/// <summary>
/// The host program's part: typed commands become button clicks, keys and joystick touches, frames run, and
/// the renderer's part is done: OnBecameVisible to an object the first time it comes between
/// GameCt.leftcam and GameCt.rightcam, and the muzzle drawn above the player while the body aims up.
/// </summary>
public static class Host
{
    static readonly Dictionary<string, (MonoBehaviour target, GameObject[] shownOn)> buttons = new Dictionary<string, (MonoBehaviour, GameObject[])>();
    static readonly List<GameObject> panels = new List<GameObject>();
    static readonly HashSet<GameObject> seen = new HashSet<GameObject>();

    static Host()
    {
        Scenes.Register();
        Application.onBeforeRender += Render;
    }

    /// <summary>Loads "Home" at the end of one frame and runs its first frame.</summary>
    public static void Start()
    {
        SceneManager.LoadScene("Home");
        Engine.Frame();
        Engine.Frame();
    }

    internal static void NewScene()
    {
        buttons.Clear();
        panels.Clear();
        seen.Clear();
    }

    /// <summary>An on-screen button wired to target's public method; it can be clicked while any of shownOn shows.</summary>
    internal static void Button(string method, MonoBehaviour target, params GameObject[] shownOn) => buttons[method] = (target, shownOn);

    /// <summary>A panel, hidden as at the start of its scene, that the status line lists while it is open.</summary>
    internal static GameObject Panel(string name)
    {
        var panel = new GameObject(name);
        panel.SetActive(false);
        panels.Add(panel);
        return panel;
    }

    /// <summary>Runs one typed command and returns the status line after it.</summary>
    public static string Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words[0], name = words.Length > 1 ? words[1] : "";
        float number = 0;
        if ((verb == "stick" || verb == "wait") && !float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out number)
            || verb == "key" && !Enum.IsDefined(typeof(KeyCode), name)
            || verb == "click" && words.Skip(2).Any(w => !int.TryParse(w, out _)))
            return "cannot read: " + command;
        var stick = Object.FindObjectOfType<EasyJoystick>();
        switch (verb)
        {
            case "click":
                if (!buttons.TryGetValue(name, out var button) || !button.shownOn.Any(b => b.activeInHierarchy))
                    return "no " + name + " button on screen";
                object[] args = words.Skip(2).Select(w => (object)int.Parse(w)).ToArray();
                button.target.GetType().GetMethod(name).Invoke(button.target, BindingFlags.DoNotWrapExceptions, null, args, null);
                break;
            case "key":
                Engine.PressKey(Enum.Parse<KeyCode>(name));
                break;
            case "stick" when stick != null:
                stick.Hold(new Vector2(MathF.Sin(number * MathF.PI / 180), MathF.Cos(number * MathF.PI / 180)));
                break;
            case "release" when stick != null:
                stick.Release();
                break;
            case "stick":
            case "release":
                return "no joystick on screen";
            case "wait":
                for (int frames = (int)MathF.Round(number / Engine.FrameTime); frames > 1; frames--) Engine.Frame();
                break;
            default:
                return "unknown command: " + command;
        }
        Engine.Frame();
        return Status();
    }

    public static string Status()
    {
        string status = $"[{Engine.SceneName} t={Time.time:F2}{(Time.timeScale == 0 ? " stopped" : "")}]";
        var player = Object.FindObjectOfType<PlayerScript>();
        if (player != null)
            status += $" player {(Vector2)player.transform.position} facing {(player.transform.localScale.x < 0 ? "left" : "right")}"
                + (AimsUp(player) ? " aiming up" : "") + $" health {GameCt.heathplayer} timer {GameCt.giay} score {GameCt.score}"
                + $" bombs {GameCt.numbom} ammo aka {GameCt.numbulletaka} tiaaka {GameCt.numbullettiaaka} fire {GameCt.numbulletfire} coi {GameCt.numbulletcoi}";
        string open = string.Join(", ", panels.Where(p => p.activeInHierarchy).Select(p => p.name));
        return open.Length > 0 ? status + " | open: " + open : status;
    }

    static void Render()
    {
        foreach (GameObject o in Engine.Objects)
        {
            float x = o.transform.position.x;
            if (o.activeInHierarchy && x >= GameCt.leftcam && x <= GameCt.rightcam && seen.Add(o)) o.SendMessage("OnBecameVisible");
        }
        var player = Object.FindObjectOfType<PlayerScript>();
        if (player != null)
            player.posBullet.transform.localPosition = AimsUp(player) ? new Vector3(0, 0.5f) : new Vector3(0.3f, 0.1f);
    }

    static bool AimsUp(PlayerScript player) => player.body.GetComponent<Animator>().GetBool("sight");
}
