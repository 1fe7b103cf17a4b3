// Resources and asset bundles: Tower.Resource / ResManager over ABLoadingTask, ABManager and
// the engine stand-in's AssetBundle, reading the shipped bundles in content/bundles.
// Assumes the engine stand-in's entry UnityEngine.Player.Init(contentFolder, persistentFolder) and
// Player.Frame(deltaTime) (one frame: async bundle loads finish on the frame after the request),
// Player.Reset() to clear the scene. The bundles used: content/bundles/restest (a test bundle holding
// the placeholder prefab restest.prefab), content/bundles/t_languageBean.bytes (a data table:
// TextAsset t_languageBean), content/bundles/startup.bytes (links to content/lua/startup.lua).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ResourceTests : IDisposable
{
    readonly string content;
    readonly string persistent;

    public ResourceTests()
    {
        content = TestContent.Find();
        persistent = Path.Combine(Path.GetTempPath(), "res-tests-" + Guid.NewGuid().ToString("N"));
        Player.Reset();
        Player.Init(content, persistent);
    }

    public void Dispose()
    {
        Player.Reset();
        try { Directory.Delete(persistent, true); } catch (IOException) { }
    }

    // The reference count of a loaded bundle, read from ResManager's own report (DebugAllAssetRefNow
    // logs "name ref:N max:M" per bundle); -1 when the bundle is not loaded.
    static int RefOf(string bundle)
    {
        var lines = new List<string>();
        Application.LogCallback cb = (condition, stack, type) => lines.Add(condition);
        Application.logMessageReceived += cb;
        try
        {
            ResManager.Singleton.DebugAllAssetRefNow();
        }
        finally
        {
            Application.logMessageReceived -= cb;
        }
        foreach (string text in lines)
        {
            foreach (string line in text.Split('\n'))
            {
                if (line.StartsWith(bundle + " ref:"))
                {
                    string n = line.Substring(bundle.Length + 5);
                    return int.Parse(n.Substring(0, n.IndexOf(' ')));
                }
            }
        }
        return -1;
    }

    [Fact]
    public void PrefabThroughCallbackIsCountedAndUnloadedAfterLastReturnAndGC()
    {
        string loaded = null;
        Tower.Resource.Singleton.Request("restest", res => loaded = res);
        Assert.Null(loaded);                         // async: the bundle is read on the next frame
        Player.Frame(0.03f);
        Assert.Equal("restest", loaded);
        Assert.True(Tower.Resource.Singleton.IsLoaded("restest"));
        Assert.Equal(0, RefOf("restest"));           // Request alone holds no reference

        var go = Tower.Resource.Singleton.GetLoadedObj(loaded) as GameObject;
        Assert.NotNull(go);
        Assert.Equal("restest", go.name);            // an instance of the prefab, named after it
        Assert.Equal(1, RefOf("restest"));
        var go2 = Tower.Resource.Singleton.GetLoadedObj("restest", "restest", typeof(GameObject)) as GameObject;
        Assert.NotNull(go2);
        Assert.NotSame(go, go2);
        Assert.Equal(2, RefOf("restest"));

        // Recycled instances come back from the pool.
        Tower.Resource.Singleton.RecycleObj(go2);
        Assert.False(go2.activeSelf);
        Tower.Resource.Singleton.ReturnObj("restest");
        Assert.Equal(1, RefOf("restest"));
        var again = Tower.Resource.Singleton.GetLoadedObj("restest") as GameObject;
        Assert.Same(go2, again);
        Assert.True(again.activeSelf);
        Tower.Resource.Singleton.RecycleObj(again);
        Tower.Resource.Singleton.ReturnObj("restest");
        Assert.Equal(1, RefOf("restest"));

        // Still held once: GC keeps it.
        Tower.Resource.Singleton.GCObj("restest");
        ResManager.Singleton.GC();
        Assert.True(Tower.Resource.Singleton.IsLoaded("restest"));

        // The last ReturnObj, then GC: the bundle is unloaded and its pooled instance destroyed.
        Tower.Resource.Singleton.RecycleObj(go);
        Tower.Resource.Singleton.ReturnObj("restest");
        Assert.Equal(0, RefOf("restest"));
        ResManager.Singleton.GC();
        Player.Frame(0.03f);                         // Destroy takes effect at the end of the frame
        Assert.False(Tower.Resource.Singleton.IsLoaded("restest"));
        Assert.Equal(-1, RefOf("restest"));
        Assert.True(go == null);
        Assert.True(go2 == null);

        // A new request reads the bundle again.
        Assert.NotNull(Tower.Resource.Singleton.LoadObjSync("restest") as GameObject);
        Tower.Resource.Singleton.ReturnObj("restest");
        Tower.Resource.Singleton.GCObj("restest");
        Assert.False(Tower.Resource.Singleton.IsLoaded("restest"));
    }

    [Fact]
    public void TextAssetThroughSyncLoadIsCounted()
    {
        string bundle = "t_languageBean.bytes";
        string key = "t_languagebean.bytes";
        int before = Math.Max(RefOf(key), 0);

        var ta = Tower.Resource.Singleton.LoadObjSync(bundle, "t_languageBean", null) as TextAsset;
        Assert.NotNull(ta);
        byte[] file = File.ReadAllBytes(Path.Combine(content, "bundles", bundle, "t_languageBean.bytes"));
        Assert.Equal(file, ta.bytes);
        Assert.Equal(before + 1, RefOf(key));

        var again = ResManager.Singleton.LoadObjSync(bundle, "t_languageBean") as TextAsset;
        Assert.Same(ta, again);
        Assert.Equal(before + 2, RefOf(key));

        ResManager.Singleton.ReturnObj(bundle);
        Assert.Equal(before + 1, RefOf(key));
        ResManager.Singleton.ReturnObj(bundle);
        Assert.Equal(before, RefOf(key));

        if (before == 0)
        {
            ResManager.Singleton.GCObj(bundle);
            Assert.False(ResManager.Singleton.IsLoaded(bundle));
            Assert.True(ta == null);                 // the bundle's assets are destroyed with it
        }
    }

    [Fact]
    public void TextAssetThroughCallbackForm()
    {
        string loaded = null;
        ResManager.Singleton.Request("t_languageBean.bytes", res => loaded = res, false);
        Assert.Equal("t_languageBean.bytes", loaded);   // sync request: called back at once
        var ta = ResManager.Singleton.GetLoadedObj(loaded, "t_languageBean", typeof(TextAsset)) as TextAsset;
        Assert.NotNull(ta);
        Assert.True(ta.bytes.Length > 0);
        ResManager.Singleton.ReturnObj(loaded);
    }

    [Fact]
    public void MissingBundleCallsBackAndGivesNull()
    {
        string loaded = "unset";
        int calls = 0;
        Tower.Resource.Singleton.Request("no_such_bundle", res => { loaded = res; calls++; });
        Player.Frame(0.03f);
        Assert.Equal(1, calls);
        Assert.Equal("no_such_bundle", loaded);
        Assert.Null(Tower.Resource.Singleton.GetLoadedObj(loaded));
        Assert.False(Tower.Resource.Singleton.IsLoaded("no_such_bundle"));
        Assert.Null(Tower.Resource.Singleton.LoadObjSync("no_such_bundle"));
        Assert.Equal(-1, RefOf("no_such_bundle"));
    }

    [Fact]
    public void CheckerThatSaysNoSkipsTheCallback()
    {
        bool called = false;
        Tower.Resource.Singleton.Request("restest", res => called = true, p => false);
        Player.Frame(0.03f);
        Assert.False(called);
        Assert.True(Tower.Resource.Singleton.IsLoaded("restest"));
        Tower.Resource.Singleton.GCObj("restest");
        Assert.False(Tower.Resource.Singleton.IsLoaded("restest"));
    }

    [Fact]
    public void LuaFilesAreReadThroughLuaManager()
    {
        LuaInterface.LuaFileUtils.Instance = LuaManager.Singleton;
        byte[] bytes = LuaInterface.LuaFileUtils.Instance.ReadFile("UI/Startup");
        Assert.Equal(File.ReadAllBytes(Path.Combine(content, "lua", "startup.lua")), bytes);
        Assert.Null(LuaInterface.LuaFileUtils.Instance.ReadFile("no_such_script"));
        LuaManager.Singleton.Clear();
        Assert.False(ResManager.Singleton.IsLoaded("startup.bytes"));
    }

    /// <summary>
    /// A child's local rotation set while its parent still shows its placeholder is put on the child once the
    /// parent takes it in, and the taking in ends.
    /// </summary>
    [Fact]
    public void ChildRotatedWhileItsParentLoadsGetsTheRotationOnceAttached()
    {
        Tower.Resource.Singleton.Request("eff_coma", res => { });
        Player.Frame(0.03f);
        Tower.CGo parent = Tower.CClassCacheManager.New<Tower.CGo>();
        parent.Load("eff_level_up", "eff_coma");
        Tower.CGo child = Tower.CClassCacheManager.New<Tower.CGo>();
        child.Load("eff_coma");
        System.Threading.Tasks.Task attach = System.Threading.Tasks.Task.Run(() =>
        {
            child.SetParent(parent);
            child.SetRotation(new Vector3(0, 90, 0), true);
            child.SetParent(parent);
        });
        Assert.True(attach.Wait(5000), "attaching the child did not end");
        Assert.Equal(90f, child.GetRealObj().transform.localRotation.eulerAngles.y, 2);
    }
}
