using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine, its own PlayerPrefs file and reset statics.</summary>
public abstract class EngineTest : IDisposable
{
    private readonly string prefsFile = Path.GetTempFileName();

    protected EngineTest()
    {
        PlayerLoop.Reset();
        PlayerPrefs.FilePath = prefsFile;
        PauseMenu.isPaused = false;
        SpawnMenu.isPaused = false;
        CollectableCounter.instance = null;
        UnityEngine.Random.InitState(1);
    }

    public void Dispose() => File.Delete(prefsFile);

    /// <summary>A new object holding a new T.</summary>
    protected static T Make<T>(string name = null) where T : Component =>
        new GameObject(name ?? typeof(T).Name).AddComponent<T>();

    /// <summary>Fills every empty field of the script that holds an object or an engine component
    /// with a new object of the field's name, as the scene's references would.</summary>
    protected static T Wire<T>(T script) where T : Component
    {
        for (Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.GetValue(script) is UnityEngine.Object o && o) continue;
                if (f.FieldType == typeof(GameObject)) f.SetValue(script, new GameObject(f.Name));
                else if (f.FieldType == typeof(Transform)) f.SetValue(script, new GameObject(f.Name).transform);
                else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.FieldType.Assembly == typeof(GameObject).Assembly)
                    f.SetValue(script, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(f.FieldType).Invoke(new GameObject(f.Name), null));
            }
        return script;
    }

    /// <summary>Names of the script's object fields that are active.</summary>
    protected static string[] Shown(Component script) => script.GetType()
        .GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
        .Where(f => f.FieldType == typeof(GameObject) && f.GetValue(script) is GameObject g && g && g.activeSelf)
        .Select(f => f.Name).OrderBy(n => n).ToArray();

    protected static GameObject Player() => new GameObject("FirstPerson-AIO") { tag = "Player" };

    /// <summary>Delivers a trigger entry by other, as the engine's contacts would.</summary>
    protected static void Enter(Component trigger, GameObject other) =>
        trigger.gameObject.SendMessage("OnTriggerEnter", other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>());

    /// <summary>Delivers a collision with other at that relative speed.</summary>
    protected static void Hit(Component target, GameObject other, float speed = 0f) =>
        target.gameObject.SendMessage("OnCollisionEnter", new Collision(other, new Vector3(0f, 0f, speed)));

    protected static Slider Bar(float value = 100f)
    {
        Slider s = Make<Slider>("HealthBar");
        s.maxValue = 100f;
        s.value = value;
        return s;
    }

    protected static bool Unlocked(string achievement) => new Steamworks.Data.Achievement(achievement).State;

    protected static void Set(object target, string field, object value) => PlayerLoop.SetField(target, field, value);

    /// <summary>Reads a private serialized field of the script.</summary>
    protected static T Get<T>(object target, string field) =>
        (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

    /// <summary>How many active objects bear that name.</summary>
    protected static int Count(string name) => UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name == name);
}
