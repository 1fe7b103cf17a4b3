// The frame loop as the project's own components use it: CoroutineManager (Awake, a coroutine resumed
// after WaitForSeconds, OnDestroy) and DelayOperate/Delay (OnEnable, Invoke, Destroy).
using System;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class EngineTests : IDisposable
{
    public EngineTests()
    {
        // Each test gets its own temporary roots, and Reset before Init drops any frame-loop state
        // a previous test in the Engine collection left behind.
        string root = Path.Combine(Path.GetTempPath(), "engine-tests-" + Guid.NewGuid().ToString("N"));
        Player.Reset();
        Player.Init(Path.Combine(root, "content"), Path.Combine(root, "persistent"));
    }

    public void Dispose()
    {
        Player.Reset();
    }

    [Fact]
    public void CoroutineManagerRunsDelayedCallAfterItsTimeAndStopsOnRequest()
    {
        GameObject go = new GameObject("launcher");
        CoroutineManager manager = go.AddComponent<CoroutineManager>();
        Assert.Same(manager, CoroutineManager.Singleton);

        int fired = 0, stopped = 0;
        manager.delayedCall(0.5f, () => fired++);
        long id = manager.delayedCall(0.5f, () => stopped++);
        Player.Frame(0.1f);
        manager.stopCoroutine(id);
        // Both calls were set for 0.5 s; the second is stopped after 0.1 s, and after 0.4 s in all
        // the first has not fired yet.
        for (int i = 0; i < 3; i++) Player.Frame(0.1f);
        Assert.Equal(0, fired);
        // At 0.7 s the first call has fired exactly once, and the stopped one never did.
        for (int i = 0; i < 3; i++) Player.Frame(0.1f);
        Assert.Equal(1, fired);
        Assert.Equal(0, stopped);

        UnityEngine.Object.Destroy(go);
        // A frame is stepped so the destruction and the OnDestroy named above run before Singleton
        // is checked.
        Player.Frame(0.1f);
        Assert.Null(CoroutineManager.Singleton);
    }

    [Fact]
    public void DelayOperateShowsItsObjectAfterTheSpawnDelayAndHidesItAfterTheRecycleDelay()
    {
        GameObject effect = new GameObject("effect");
        GameObject holder = new GameObject("holder");
        // The holder stays inactive until OperateArr is filled, so the OnEnable triggered by
        // SetActive(true) sees the operation.
        holder.SetActive(false);
        DelayOperate operate = holder.AddComponent<DelayOperate>();
        operate.OperateArr = new[] { new DelayOperate.Operate { obj = effect, spawnDelay = 0.3f, recycleDelay = 0.5f } };
        holder.SetActive(true);
        Assert.False(effect.activeSelf);

        // 0.4 s is past the 0.3 s spawn delay.
        for (int i = 0; i < 4; i++) Player.Frame(0.1f);
        Assert.True(effect.activeSelf);
        // Ten more frames bring the total to 1.0 s, beyond 0.3 + 0.5 s.
        for (int i = 0; i < 6; i++) Player.Frame(0.1f);
        Assert.False(effect.activeSelf);
        Assert.Null(GameObject.Find("delay_effects").GetComponent<Delay>());
    }
}
