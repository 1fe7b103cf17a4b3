/*
 * Drives CTimerManager with a fixed Update step and CEventDispatcher with direct dispatches,
 * checking each callback against a hand-traced schedule or call order. The timer tests leave
 * nothing running in the shared singleton: counted timers and delays end on their own, and the
 * endless timer is removed by id before the test returns. Each dispatcher test uses a fresh
 * instance and covers routing by event id, removal by delegate or by owner, and listener changes
 * made from inside a running dispatch.
 */
using System;
using System.Collections.Generic;
using Tower;
using Xunit;

/// <summary>
/// CTimerManager and CEventDispatcher. Both go through the static, unlocked CClassCacheManager
/// pools, and CTimerManager is a singleton, so these tests share one collection and never run in
/// parallel with each other (other test classes that use CClassCacheManager belong in it too).
/// </summary>
[Collection("CClassCacheManager")]
public class CoreTests
{
    /// <summary>
    /// Fixed step for every Update, so the delays below convert to whole ticks, for example 0.1 s
    /// is 5 ticks and 0.04 s is 2.
    /// </summary>
    const float Tick = 0.02f;

    [Fact]
    public void TimerRunsCountTimesAtItsTicks()
    {
        CTimerManager timers = CTimerManager.GetInstance();
        object owner = new object();
        List<int> firedAt = new List<int>();
        List<IParam> seen = new List<IParam>();
        IntParam param = new IntParam();
        int tick = 0;
        // First call after 0.1 s (tick 5), then every 0.04 s (ticks 7, 9), 3 calls in all.
        ulong id = timers.AddTimer(0.1f, 0.04f, 3, owner, p => { firedAt.Add(tick); seen.Add(p); }, param);
        Assert.NotEqual(0UL, id);
        // The callback captures tick, so setting it before each Update makes firedAt record the
        // tick a call happens in; 20 ticks (0.4 s) run well past tick 9, so the count of 3 is what
        // stops the timer, not the end of the loop.
        for (tick = 1; tick <= 20; tick++)
        {
            timers.Update(Tick);
        }
        Assert.Equal(new[] { 5, 7, 9 }, firedAt.ToArray());
        // The param given to AddTimer is passed unchanged to every call.
        Assert.All(seen, p => Assert.Same(param, p));
    }

    [Fact]
    public void DelayRunsOnceAndRemoveIdCancelsIt()
    {
        CTimerManager timers = CTimerManager.GetInstance();
        object owner = new object();
        int once = 0, cancelled = 0;
        timers.AddDelay(0.05f, owner, p => once++);
        // Both delays share an owner, so cancelling by id must remove only this one; 10 ticks (0.2
        // s) are well past the 0.05 s delay.
        ulong id = timers.AddDelay(0.05f, owner, p => cancelled++);
        timers.RemoveId(id);
        for (int i = 0; i < 10; i++)
        {
            timers.Update(Tick);
        }
        Assert.Equal(1, once);
        Assert.Equal(0, cancelled);
    }

    [Fact]
    public void RemoveObjStopsOnlyThatOwnersTimers()
    {
        CTimerManager timers = CTimerManager.GetInstance();
        object owner = new object();
        object other = new object();
        int ownerCalls = 0, otherCalls = 0;
        // Count -1 repeats every Tick until removed, and a first delay of 0 makes the first Update
        // call each of these three timers once.
        timers.AddTimer(0f, Tick, -1, owner, p => ownerCalls++);
        timers.AddTimer(0f, Tick, -1, owner, p => ownerCalls++);
        ulong otherId = timers.AddTimer(0f, Tick, -1, other, p => otherCalls++);
        timers.Update(Tick);
        Assert.Equal(2, ownerCalls);
        Assert.Equal(1, otherCalls);

        timers.RemoveObj(owner);
        for (int i = 0; i < 5; i++)
        {
            timers.Update(Tick);
        }
        Assert.Equal(2, ownerCalls);
        // The other owner's timer keeps firing once per tick, 1 + 5 = 6, while the removed owner
        // stays at 2.
        Assert.Equal(6, otherCalls);
        // The endless timer would otherwise stay in the shared singleton and keep firing in later
        // tests.
        timers.RemoveId(otherId);
    }

    [Fact]
    public void EventReachesOnlyTheListenersOfItsId()
    {
        CEventDispatcher dispatcher = new CEventDispatcher();
        object owner = new object();
        IntParam param = new IntParam();
        List<string> calls = new List<string>();
        dispatcher.AddEventListener(EEventID.LoadingEnd, p => { calls.Add("a"); Assert.Same(param, p); }, owner);
        dispatcher.AddEventListener(EEventID.LoadingEnd, p => calls.Add("b"), owner);
        dispatcher.AddEventListener(EEventID.SplashEnd, p => calls.Add("other"), owner);

        dispatcher.DispatchEvent(EEventID.LoadingEnd, param);
        // Listeners of one id are called in the order they were added, and the argument given to
        // DispatchEvent reaches them as is.
        Assert.Equal(new[] { "a", "b" }, calls.ToArray());

        calls.Clear();
        dispatcher.DispatchEvent(EEventID.SplashEnd);
        Assert.Equal(new[] { "other" }, calls.ToArray());
    }

    [Fact]
    public void RemovedListenerIsNoLongerCalled()
    {
        CEventDispatcher dispatcher = new CEventDispatcher();
        object owner = new object();
        int kept = 0, removed = 0;
        // Held in variables so RemoveEventListener is given the very delegate that was added.
        Action<IParam> keep = p => kept++;
        Action<IParam> remove = p => removed++;
        dispatcher.AddEventListener(EEventID.LoadingEnd, keep, owner);
        dispatcher.AddEventListener(EEventID.LoadingEnd, remove, owner);

        dispatcher.RemoveEventListener(EEventID.LoadingEnd, remove, owner);
        dispatcher.DispatchEvent(EEventID.LoadingEnd);
        Assert.Equal(1, kept);
        Assert.Equal(0, removed);
    }

    [Fact]
    public void RemoveEventListenerOfObjRemovesEverythingThatOwnerAdded()
    {
        CEventDispatcher dispatcher = new CEventDispatcher();
        object owner = new object();
        object other = new object();
        int ownerCalls = 0, otherCalls = 0;
        dispatcher.AddEventListener(EEventID.LoadingEnd, p => ownerCalls++, owner);
        dispatcher.AddEventListener(EEventID.SplashEnd, p => ownerCalls++, owner);
        dispatcher.AddEventListener(EEventID.LoadingEnd, p => otherCalls++, other);

        // One call removes the owner's listeners under both ids, leaving only the other owner's.
        dispatcher.RemoveEventListenerOfObj(owner);
        dispatcher.DispatchEvent(EEventID.LoadingEnd);
        dispatcher.DispatchEvent(EEventID.SplashEnd);
        Assert.Equal(0, ownerCalls);
        Assert.Equal(1, otherCalls);
    }

    [Fact]
    public void ListenerAddedDuringDispatchDoesNotBreakIt()
    {
        CEventDispatcher dispatcher = new CEventDispatcher();
        object owner = new object();
        List<string> calls = new List<string>();
        Action<IParam> late = p => calls.Add("late");
        dispatcher.AddEventListener(EEventID.LoadingEnd, p =>
        {
            calls.Add("first");
            // Added while LoadingEnd is being dispatched to the list this dispatch is walking.
            dispatcher.AddEventListener(EEventID.LoadingEnd, late, owner);
        }, owner);
        dispatcher.AddEventListener(EEventID.LoadingEnd, p => calls.Add("second"), owner);

        dispatcher.DispatchEvent(EEventID.LoadingEnd);
        // The running dispatch calls the listeners it started with; the new one waits for the next.
        Assert.Equal(new[] { "first", "second" }, calls.ToArray());

        calls.Clear();
        dispatcher.DispatchEvent(EEventID.LoadingEnd);
        Assert.Equal(new[] { "first", "second", "late" }, calls.ToArray());
    }

    [Fact]
    public void OwnerRemovedDuringDispatchLosesListenersAddedInThatDispatch()
    {
        CEventDispatcher dispatcher = new CEventDispatcher();
        object owner = new object();
        int lateCalls = 0, ownerCalls = 0;
        dispatcher.AddEventListener(EEventID.LoadingEnd, p =>
        {
            ownerCalls++;
            dispatcher.AddEventListener(EEventID.SplashEnd, q => lateCalls++, owner);
            // Removes every listener of the owner, the running one and the SplashEnd one just
            // added, so the second LoadingEnd dispatch leaves ownerCalls at 1 and the SplashEnd
            // dispatch calls nothing.
            dispatcher.RemoveEventListenerOfObj(owner);
        }, owner);

        dispatcher.DispatchEvent(EEventID.LoadingEnd);
        dispatcher.DispatchEvent(EEventID.LoadingEnd);
        dispatcher.DispatchEvent(EEventID.SplashEnd);
        Assert.Equal(1, ownerCalls);
        Assert.Equal(0, lateCalls);
    }
}
