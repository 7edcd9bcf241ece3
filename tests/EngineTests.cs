using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine rules the scenes and the jobs rest on: waking order, paused waits, prefab clones, scene changes.
public class EngineTests
{
    public class Probe : MonoBehaviour
    {
        public static List<string> Calls = new List<string>();
        public Transform inner;
        public GameObject outer;
        public EventDelegate call;
        public bool done;

        void Awake() { Calls.Add(name + " Awake"); }
        void OnEnable() { Calls.Add(name + " OnEnable"); }
        void Start() { Calls.Add(name + " Start"); }
        void Update() { if (!Calls.Contains(name + " Update")) Calls.Add(name + " Update"); }
        void OnDisable() { Calls.Add(name + " OnDisable"); }
        void OnDestroy() { Calls.Add(name + " OnDestroy"); }
        public IEnumerator Sleep(float seconds) { yield return new WaitForSeconds(seconds); done = true; }
    }

    static Probe New(string name) { return new GameObject(name).AddComponent<Probe>(); }

    public EngineTests()
    {
        TestKit.Reset();
        Probe.Calls.Clear();
    }

    [Fact]
    public void BuiltObjectsWakeAfterTheBuilder_InactiveOnesWhenShown_StartBeforeFirstUpdate()
    {
        GameObject hidden = null;
        EngineHost.Build(() =>
        {
            New("A");
            New("B");
            hidden = New("D").gameObject;
            hidden.SetActive(false);
            Probe.Calls.Add("built");
        });
        New("C");   // outside a builder: wakes at once
        EngineHost.Step(TestKit.Frame);
        hidden.SetActive(true);
        Assert.Equal(new[] { "built", "A Awake", "A OnEnable", "B Awake", "B OnEnable", "C Awake", "C OnEnable",
            "A Start", "B Start", "C Start", "A Update", "B Update", "C Update", "D Awake", "D OnEnable" }, Probe.Calls);
    }

    [Fact]
    public void WaitForSecondsNeverEndsWhileTimeScaleIsZero()
    {
        Probe p = New("P");
        p.StartCoroutine(p.Sleep(0.5f));
        Time.timeScale = 0f;
        TestKit.Wait(2f);
        Assert.False(p.done);
        Time.timeScale = 1f;
        TestKit.Wait(0.6f);
        Assert.True(p.done);
    }

    [Fact]
    public void InstantiatePointsReferencesInsideThePrefabAtTheClone_OutsideOnesStay()
    {
        GameObject outside = new GameObject("Outside");
        Probe prefab = null;
        EngineHost.Build(() =>   // as a scene builds it: the prefab never wakes
        {
            prefab = New("Root");
            prefab.inner = new GameObject("Child").transform;
            prefab.inner.parent = prefab.transform;
            prefab.outer = outside;
            prefab.call = new EventDelegate(prefab, "Sleep");
            EngineHost.MakePrefab(prefab.gameObject);
        });

        Probe clone = Object.Instantiate(prefab);
        Assert.Same(clone.transform.GetChild(0), clone.inner);
        Assert.NotSame(prefab.inner, clone.inner);
        Assert.Same(clone, clone.call.target);
        Assert.Same(outside, clone.outer);
        Assert.Equal(new[] { "Root(Clone) Awake", "Root(Clone) OnEnable" }, Probe.Calls);
    }

    [Fact]
    public void LoadingASceneKeepsDontDestroyOnLoadAndDestroysTheRestWithCallbacks()
    {
        Probe kept = null, gone = null;
        EngineHost.RegisterScene("Test one", () =>
        {
            kept = New("Kept");
            new GameObject("Child").transform.parent = kept.transform;
            gone = New("Gone");
            Object.DontDestroyOnLoad(kept);
        });
        EngineHost.RegisterScene("Test two", () => { });
        EngineHost.LoadScene("Test one");
        Probe.Calls.Clear();
        EngineHost.LoadScene("Test two");
        Assert.True(kept != null && kept.transform.GetChild(0) != null && gone == null);
        Assert.Contains(kept.gameObject, EngineHost.ActiveObjects);
        Assert.Equal(new[] { "Gone OnDisable", "Gone OnDestroy" }, Probe.Calls);
    }
}
