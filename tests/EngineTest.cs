using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a clean engine: no objects, empty PlayerPrefs, time scale 1, and no
// store left initialised from an earlier test.
public abstract class EngineTest
{
    protected EngineTest()
    {
        Engine.Reset();
        foreach (var name in new[] { "m_StoreController", "m_StoreExtensionProvider" })
            typeof(MyIAPManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    // As a scene holds it: built inactive, its components set, then activated.
    protected static GameObject Inactive(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }
}
