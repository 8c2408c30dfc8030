using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects as the scene files would, with the fields that the editor would fill in.
/// The art is blank placeholders.
/// </summary>
static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Home", Home);
    }

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>Fills every field of type T on target with a new T named after the field.</summary>
    static void Fill<T>(object target, System.Func<string, T> make)
    {
        foreach (FieldInfo field in target.GetType().GetFields())
            if (field.FieldType == typeof(T)) field.SetValue(target, make(field.Name));
    }

    static void Services()
    {
        Fill(Add<SoundEffectHelper>("SoundEffectHelper"), name => new AudioClip { name = name });
        Add<SocialManager>("SocialManager");
    }

    static void Home()
    {
        Host.NewScene();
        var home = Add<HomeControl>("HomeControl");
        home.imageSound = Add<Image>("sound");
        Fill(home, name => new Sprite { name = name });
        home.start = new GameObject("start");
        home.exit = new GameObject("exit");
        home.popexit = Host.Panel("popexit");
        var menu = new GameObject("menu");
        Host.Button("Play", home, home.start);
        Host.Button("Exit", home, home.exit);
        Host.Button("Yes", home, home.popexit);
        Host.Button("No", home, home.popexit);
        Host.Button("SetSound", home, home.imageSound.gameObject);
        Host.Button("MoreGame", home, menu);
        Host.Button("ResetGame", home, menu);
        Services();
    }
}
