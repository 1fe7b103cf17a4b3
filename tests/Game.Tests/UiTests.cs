// UI controls and their events to Lua, all driven from Lua through the Wraps as the
// game's scripts drive them: a ZUIButton click reaching a function bound with LuaUIListener, a ZUIList filling
// its cells from a count over frames, a ZUITweenPosition, and a chat message laid out by ZUIRichText.
using System;
using System.Collections.Generic;
using System.IO;
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[CollectionDefinition("Engine", DisableParallelization = true)]
public class EngineCollection
{
}

[Collection("Engine")]
public class UiTests : IDisposable
{
    readonly string persistent = Path.Combine(Path.GetTempPath(), "ui-tests-" + Guid.NewGuid().ToString("N"));
    readonly LuaState lua = new LuaState();

    public UiTests()
    {
        Player.Reset();
        Player.Init(TestContent.Find(), persistent);
        LuaBinder.Bind(lua);
        lua.Start();
        lua.DoString("function runChunk(src, ...) local r = table.pack(load(src)(...)) return r[1], r[2], r[3], r[4] end");
    }

    public void Dispose()
    {
        lua.Dispose();
        Player.Reset();
        try { Directory.Delete(persistent, true); } catch (IOException) { }
    }

    internal static void Click(GameObject go, GameObject enter = null)
    {
        PointerEventData data = new PointerEventData(EventSystem.current);
        data.pointerPress = go;
        data.pointerEnter = enter ?? go;
        ExecuteEvents.Execute(go, data, ExecuteEvents.pointerClickHandler);
    }

    // Runs a Lua chunk with args and hands back the first four values it returns (nil past the last).
    object[] Lua(string chunk, params object[] args)
    {
        LuaFunction f = lua.GetFunction("runChunk");
        f.BeginPCall();
        f.Push(chunk);
        foreach (object a in args) f.Push(a);
        f.PCall();
        object[] results = { f.CheckVariant(), f.CheckVariant(), f.CheckVariant(), f.CheckVariant() };
        f.EndPCall();
        f.Dispose();
        return results;
    }

    static double Num(object o)
    {
        return Convert.ToDouble(o);
    }

    /// <summary>
    /// Lua binds a click function with LuaUIListener.SetListener (a ZUIClickListener on the button) and the
    /// button's own click with SetBtnClickListener; a click reaches both with the param and the object. Inside
    /// the ZUIButton's cool-down a second click reaches only the listener; nil unbinds it.
    /// </summary>
    [Fact]
    public void ButtonClickReachesTheLuaFunctionsBoundThroughLuaUIListener()
    {
        GameObject go = new GameObject("btnOk");
        ZUIButton button = go.AddComponent<ZUIButton>();
        // With this component on the object the listener plays no click sound of its own.
        go.AddComponent<UISoundPlayOption>();
        Lua(@"local go, button = ...
            clicks, presses = 0, 0
            button.ColdTime = 60000
            LuaUIListener.SetListener(go, ZUIEventType.Click, function(param, obj, evt) clicks = clicks + 1; lastParam = param; lastObj = obj end, 'ok')
            LuaUIListener.SetBtnClickListener(go, function(param, obj) presses = presses + 1 end, 'ok')", go, button);

        Click(go);
        object[] r = Lua("return clicks, presses, lastParam, lastObj");
        Assert.Equal(new[] { 1.0, 1.0 }, new[] { Num(r[0]), Num(r[1]) });
        Assert.Equal("ok", r[2]);
        Assert.Same(go, r[3]);

        Click(go);
        r = Lua("return clicks, presses");
        Assert.Equal(new[] { 2.0, 1.0 }, new[] { Num(r[0]), Num(r[1]) });

        Lua("LuaUIListener.SetListener(..., ZUIEventType.Click, nil, nil)", go);
        Click(go);
        Assert.Equal(2.0, Num(Lua("return clicks")[0]));
    }

    /// <summary>
    /// Lua gives the list its cell callbacks (LuaUIListener.SetListProxy), adds a count of cells and places
    /// them: only the cells inside the list's view are shown, one a frame, each with its own item. Going to
    /// a later index hides the first ones (the hide callback) and shows those now in view.
    /// </summary>
    [Fact]
    public void ListFillsTheCellsInViewFromACountThroughTheLuaCallbacks()
    {
        GameObject cell;
        ZUIList list = MakeList(new Vector2(200f, 100f), new Vector2(200f, 40f), out cell);
        GameObject listObj = list.gameObject;

        Lua(@"local go, list, prefab, count = ...
            shown, hidden = {}, {}
            LuaUIListener.SetListProxy(go, 'bag',
                function(p, lst, obj, idx, item) shown[#shown + 1] = item end,
                function(p, lst, obj, idx, item) hidden[#hidden + 1] = item end,
                function() end)
            for i = 1, count do list:AddCell(prefab, 'item' .. i) end
            list:Reposition()", listObj, list, cell, 10);
        Player.Frame(0.02f);
        Assert.Equal(1.0, Num(Lua("return #shown")[0]));
        for (int i = 0; i < 5; i++) Player.Frame(0.02f);

        // Cells 40 high with 5 between them from offset 5: rows 5-45, 50-90 and 95-135 meet the 100-high view.
        object[] r = Lua("return (...):GetCellLength(), table.concat(shown, ','), #hidden", list);
        Assert.Equal(10.0, Num(r[0]));
        Assert.Equal("item1,item2,item3", r[1]);
        Assert.Equal(0.0, Num(r[2]));

        Lua("(...):GotoIndex(5)", list);
        for (int i = 0; i < 6; i++) Player.Frame(0.02f);
        r = Lua("return table.concat(shown, ','), table.concat(hidden, ',')");
        Assert.Equal("item1,item2,item3,item6,item7,item8", r[0]);
        Assert.Equal("item1,item2,item3", r[1]);
    }

    // A list of the given size whose content holds one cell template of the given size, as a window's prefab has it.
    static ZUIList MakeList(Vector2 size, Vector2 cellSize, out GameObject cell)
    {
        GameObject listObj = new GameObject("list", typeof(RectTransform));
        ((RectTransform)listObj.transform).sizeDelta = size;
        GameObject content = new GameObject("content", typeof(RectTransform));
        content.transform.SetParent(listObj.transform, false);
        ZUIList list = listObj.AddComponent<ZUIList>();
        cell = new GameObject("cell", typeof(RectTransform));
        ((RectTransform)cell.transform).sizeDelta = cellSize;
        cell.transform.SetParent(content.transform, false);
        return list;
    }

    /// <summary>
    /// With the template in use as the first shown cell, a cell added after it leaves that cell shown and gets
    /// an object of its own; a removed cell's followers take its place and its index, so a cell added then gets
    /// the next one.
    /// </summary>
    [Fact]
    public void ListCellAddedWhileTheTemplateShowsKeepsItsOwnObject_AndRemovingRenumbersTheRest()
    {
        GameObject cell;
        ZUIList list = MakeList(new Vector2(200f, 100f), new Vector2(200f, 40f), out cell);
        list.AddCell(cell, "a");
        list.Reposition();
        for (int i = 0; i < 3; i++) Player.Frame(0.02f);
        Assert.Same(cell, list.GetView(0).ShowObj);

        list.AddCell(cell, "b");
        Assert.True(cell.activeSelf);
        list.GotoIndex(0);
        for (int i = 0; i < 3; i++) Player.Frame(0.02f);
        Assert.NotNull(list.GetView(1).ShowObj);
        Assert.NotSame(list.GetView(0).ShowObj, list.GetView(1).ShowObj);

        list.RemoveCellAt(0);
        list.AddCell(cell, "c");
        Assert.Equal(new[] { 0, 1 }, list.GetViews().ConvertAll(v => v.Index).ToArray());
    }

    /// <summary>
    /// A list reset while its cells are still coming in one a frame ends that pass: the frames after it run
    /// without an error and show none of the old cells.
    /// </summary>
    [Fact]
    public void ListResetWhileItsCellsComeOneAFrameEndsThatPass()
    {
        GameObject cell;
        ZUIList list = MakeList(new Vector2(200f, 100f), new Vector2(200f, 40f), out cell);
        for (int i = 0; i < 10; i++) list.AddCell(cell, i);
        list.Reposition();
        Player.Frame(0.02f);
        List<string> errors = new List<string>();
        Application.LogCallback onLog = (text, trace, type) => { if (type == LogType.Exception || type == LogType.Error) errors.Add(text); };
        Application.logMessageReceived += onLog;
        try
        {
            list.Reset();
            for (int i = 0; i < 5; i++) Player.Frame(0.02f);
        }
        finally
        {
            Application.logMessageReceived -= onLog;
        }
        Assert.Empty(errors);
        Assert.Equal(0, list.GetCellLength());
    }

    /// <summary>
    /// Tweening a left-aligned horizontal list to a later cell moves its content left by that cell's offset.
    /// </summary>
    [Fact]
    public void ListTweenToALaterCellOfAHorizontalListMovesTheContentLeft()
    {
        GameObject cell;
        ZUIList list = MakeList(new Vector2(100f, 40f), new Vector2(40f, 40f), out cell);
        list.deriction = ZUIList.Deriction.Horizontal;
        for (int i = 0; i < 10; i++) list.AddCell(cell, i);
        list.Reposition();
        for (int i = 0; i < 3; i++) Player.Frame(0.02f);
        Transform content = list.transform.GetChild(0);
        float start = content.localPosition.x;

        list.TweenToIdx(5, 0.1f);
        for (int i = 0; i < 10; i++) Player.Frame(0.02f);
        Assert.Equal(start - list.GetIndexOffset(5), content.localPosition.x, 3);
    }

    /// <summary>
    /// A parasite that is not killed with its host hides while the host is inactive and shows again with it.
    /// </summary>
    [Fact]
    public void ParasiteHidesWithItsInactiveHostAndShowsAgainWithIt()
    {
        GameObject host = new GameObject("host");
        GameObject go = new GameObject("effect");
        ZUIParasite parasite = go.AddComponent<ZUIParasite>();
        parasite.Parasitifer = host;
        Player.Frame(0.02f);

        host.SetActive(false);
        Player.Frame(0.02f);
        Assert.False(go.activeSelf);
        host.SetActive(true);
        Player.Frame(0.02f);
        Assert.True(go.activeSelf);
    }

    /// <summary>
    /// Lua sets a ZUITweenPosition's end points and Duration, asks LuaUIListener for its finish callback and
    /// begins it; over the engine's frames the object moves from 'from' to 'to', and the callback runs once at
    /// the end with its param.
    /// </summary>
    [Fact]
    public void TweenBegunFromLuaMovesOverFramesAndCompletesOnce()
    {
        GameObject go = new GameObject("moving");
        ZUITweenPosition tween = go.AddComponent<ZUITweenPosition>();
        Lua(@"local tween = ...
            done = {}
            tween.from = Vector3.New(0, 0, 0)
            tween.to = Vector3.New(100, 20, 0)
            tween.Duration = 1
            LuaUIListener.SetTweenFinishCallBack(tween, function(param) done[#done + 1] = param end, 'moved')
            tween:Begin()", tween);

        for (int i = 0; i < 5; i++) Player.Frame(0.1f);
        Assert.InRange(go.transform.localPosition.x, 40f, 60f);
        Assert.False(tween.IsFinished());
        Assert.Equal(0.0, Num(Lua("return #done")[0]));

        for (int i = 0; i < 8; i++) Player.Frame(0.1f);
        Assert.Equal(100f, go.transform.localPosition.x, 3);
        Assert.Equal(20f, go.transform.localPosition.y, 3);
        Assert.True(tween.IsFinished());
        object[] r = Lua("return #done, done[1]");
        Assert.Equal(1.0, Num(r[0]));
        Assert.Equal("moved", r[1]);
    }

    /// <summary>
    /// A chat message built with ChatTools' markup (a coloured line, an animated emoticon, a link) is laid
    /// out by ZUIRichText from Lua into a label per colour run and an emoticon between them; the emoticon's
    /// frames reach Lua's image function, which loads them from the emoticon atlas bundle; a click on the
    /// link hands its data to Lua's click function, a click on the plain line does not.
    /// </summary>
    [Fact]
    public void RichTextSplitsAChatMessageIntoColouredRunsAnEmoticonAndALink()
    {
        string message = ChatTools.CreteChatTextColor("大家好", "#ff0000") + ChatTools.CreateChatAni("emoji_01+emoji_02")
            + ChatTools.CreateChatHyperlink("[坐标]", "3+1+10+20", "#00ff00");
        GameObject go = new GameObject("txtChat", typeof(RectTransform));
        ZUIRichText rich = go.AddComponent<ZUIRichText>();
        Lua(@"local go, rich, message = ...
            frames, links = {}, {}
            LuaUIListener.SetRichTextProxy(go, function(param, img, atlas, name)
                frames[#frames + 1] = atlas .. '/' .. name
                LuaUITools.SetImageSprite(img, name, atlas)
            end, nil)
            LuaUIListener.SetRichTextClick(go, function(param, data) links[#links + 1] = param .. ':' .. data end, 'chat')
            rich:parseRichDefaultString(message)", go, rich, message);

        List<Text> labels = new List<Text>();
        ZUIFrameAnimation emoticon = null;
        for (int i = 0; i < go.transform.childCount; i++)
        {
            GameObject child = go.transform.GetChild(i).gameObject;
            if (!child.activeSelf) continue;
            if (child.GetComponent<Text>() != null) labels.Add(child.GetComponent<Text>());
            if (child.GetComponent<ZUIFrameAnimation>() != null) emoticon = child.GetComponent<ZUIFrameAnimation>();
        }
        Assert.Equal(new[] { "大家好", "[坐标]" }, labels.ConvertAll(t => t.text).ToArray());
        Assert.Equal(Color.red, labels[0].color);
        Assert.Equal(Color.green, labels[1].color);
        Assert.NotNull(emoticon);
        // One line: the emoticon stands between the two runs.
        float x0 = labels[0].transform.localPosition.x, xe = emoticon.transform.localPosition.x, x1 = labels[1].transform.localPosition.x;
        Assert.True(x0 < xe && xe < x1, x0 + " " + xe + " " + x1);
        Assert.Equal(labels[0].transform.localPosition.y, labels[1].transform.localPosition.y);

        for (int i = 0; i < 20; i++) Player.Frame(0.02f);
        Assert.Equal("UI_emoji_iphone/emoji_01,UI_emoji_iphone/emoji_02", Lua("return table.concat(frames, ',')")[0]);
        Assert.NotNull(emoticon.sprite);
        Assert.Equal("emoji_02", emoticon.sprite.texture.name);

        Click(go, labels[0].gameObject);
        Click(go, labels[1].gameObject);
        Assert.Equal("chat:3+1+10+20", Lua("return table.concat(links, ',')")[0]);
    }

    /// <summary>
    /// A plain line whose text holds quotes is laid out, not given up with an exception.
    /// </summary>
    [Fact]
    public void RichTextLaysOutALineThatHoldsQuotes()
    {
        GameObject go = new GameObject("txtChat", typeof(RectTransform));
        ZUIRichText rich = go.AddComponent<ZUIRichText>();
        rich.parseRichDefaultString("a\" \"b");
        Assert.Contains(go.GetComponentsInChildren<Text>(), t => t.text == "a");
    }

    /// <summary>
    /// ZUIImageRichText lays out a text wider than its rect a character a line, and the layout ends.
    /// </summary>
    [Fact]
    public void ImageRichTextNarrowerThanACharacterPutsOneOnEachLine()
    {
        GameObject go = new GameObject("txtNarrow", typeof(RectTransform));
        go.GetComponent<RectTransform>().sizeDelta = new Vector2(8, 40);
        ZUIImageRichText rich = go.AddComponent<ZUIImageRichText>();
        System.Threading.Tasks.Task layout = System.Threading.Tasks.Task.Run(() => rich.text = "ab");
        Assert.True(layout.Wait(5000), "the layout did not end");
        List<string> texts = new List<string>();
        foreach (Text t in go.GetComponentsInChildren<Text>()) if (t.text != "") texts.Add(t.text);
        Assert.Equal(new[] { "a", "b" }, texts.ToArray());
    }

    /// <summary>
    /// DotweenLua.To from Lua hands every value of the tween to the update function, up to the end value, and
    /// calls the complete function once.
    /// </summary>
    [Fact]
    public void ValueTweenFromLuaCallsItsUpdateEachFrameUpToTheEnd()
    {
        Lua(@"local ease = ...
            updates, last, done = 0, nil, 0
            DotweenLua.To(0, 10, 0.5, ease, function(x) updates = updates + 1; last = x end,
                function() done = done + 1 end, nil)", DG.Tweening.Ease.Linear);
        for (int i = 0; i < 10; i++) Player.Frame(0.1f);
        object[] r = Lua("return updates, last, done");
        Assert.True(Num(r[0]) >= 5, "updates: " + r[0]);
        Assert.Equal(10.0, Num(r[1]), 3);
        Assert.Equal(1.0, Num(r[2]));
    }
}
