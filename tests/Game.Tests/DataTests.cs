// Data tables: GameDataManager.loadAll reads every t_xxxBean.bytes from content/bundles through
// ResManager.LoadObjSync (bundle "t_xxxBean.bytes" = the folder content/bundles/t_xxxBean.bytes, asset
// "t_xxxBean") and the beans' LoadData over Data.DataInputStream.
// Assumes the engine stand-in's entry UnityEngine.Player.Init(contentFolder, persistentFolder) (which
// sets Application.streamingAssetsPath = contentFolder, so PathUtil's shipped-bundle folder is
// content/bundles) and Player.Reset() to clear the scene; LoadObjSync loads synchronously, so no frame
// is run. The rows checked are the ones content/bundles/make_tables.py writes.
using System;
using System.Collections.Generic;
using System.IO;
using Data;
using Data.Beans;
using Data.Containers;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class DataTests : IDisposable
{
    readonly string content;
    readonly string persistent;

    public DataTests()
    {
        content = TestContent.Find();
        persistent = Path.Combine(Path.GetTempPath(), "data-tests-" + Guid.NewGuid().ToString("N"));
        Player.Reset();
        Player.Init(content, persistent);
    }

    public void Dispose()
    {
        Player.Reset();
        try { Directory.Delete(persistent, true); } catch (IOException) { }
    }

    // loadAll with the error log captured; a missing table or a bad row is logged, not thrown.
    static List<string> LoadAllLoggingErrors()
    {
        var errors = new List<string>();
        Application.LogCallback cb = (condition, stack, type) =>
        {
            if (type == LogType.Error || type == LogType.Exception) errors.Add(condition);
        };
        Application.logMessageReceived += cb;
        try
        {
            GameDataManager.Instance.loadAll();
        }
        finally
        {
            Application.logMessageReceived -= cb;
        }
        return errors;
    }

    [Fact]
    public void LoadAllReadsEveryTableWithoutErrors()
    {
        List<string> errors = LoadAllLoggingErrors();
        Assert.Empty(errors);

        // Every container field was loaded and registered: its list exists and GetBinList finds it.
        int tables = 0;
        foreach (var field in typeof(GameDataManager).GetFields())
        {
            var container = field.GetValue(GameDataManager.Instance) as BaseContainer;
            if (container == null) continue;
            tables++;
            Assert.NotNull(container.getList());
            Assert.Equal(container.getList().Count, container.getMap().Count);
        }
        Assert.Equal(105, tables);
        Assert.NotEmpty(ConfigBean.getAllBean<t_monsterBean>());
        Assert.Empty(ConfigBean.getAllBean<t_trialBean>());
    }

    [Fact]
    public void MapAndLanguageRowsAreFoundByIdAsWritten()
    {
        Assert.Empty(LoadAllLoggingErrors());

        t_mapBean map = ConfigBean.getBean<t_mapBean, int>(1);
        Assert.NotNull(map);
        Assert.Equal(1, map.t_id);
        Assert.Equal(1, map.t_mapId);
        Assert.Equal("新手村", map.t_mapName);
        Assert.Equal(6400, map.t_width);
        Assert.Equal(3200, map.t_height);
        Assert.Equal(1, map.t_map_file_id);
        Assert.Equal("mapgrid_01.bytes", map.t_bundleFile);
        Assert.Equal("0+800", map.t_ai);
        Assert.Equal(1, map.t_can_exitbutton);
        Assert.Equal("", map.t_transfor_grid);
        Assert.Equal("map_01", map.t_mapdes_img);

        t_languageBean language = ConfigBean.getBean<t_languageBean, int>(120028);
        Assert.NotNull(language);
        Assert.Equal(120028, language.t_id);
        Assert.Equal("您已进入泡点区域", language.t_content);
        Assert.Equal("{0}的{1}", ConfigBean.getBean<t_languageBean, int>(115012).t_content);

        // Other key types: t_player by "transfer level+level", t_skill by its string id.
        Assert.Equal(1200, ConfigBean.getBean<t_playerBean, string>("0+1").t_maxhp);
        Assert.Equal("10011", ConfigBean.getBean<t_skillBean, string>("1001").t_effect_id);
        Assert.Null(ConfigBean.getBean<t_mapBean, int>(999));
    }

    [Fact]
    public void ShortTableFailsWithEndOfStream()
    {
        byte[] table = File.ReadAllBytes(Path.Combine(content, "bundles", "t_mapBean.bytes", "t_mapBean.bytes"));
        // The whole table is two map rows that end exactly at the end of the file.
        var whole = new DataInputStream(table);
        new t_mapBean().LoadData(whole);
        new t_mapBean().LoadData(whole);
        Assert.Equal(0, whole.Available());

        // Cut three bytes short: the last row's columns run past the end.
        byte[] shortTable = new byte[table.Length - 3];
        Array.Copy(table, shortTable, shortTable.Length);
        var stream = new DataInputStream(shortTable);
        new t_mapBean().LoadData(stream);
        Assert.Throws<EndOfStreamException>(() => new t_mapBean().LoadData(stream));

        // The same for a table whose last int is cut, and for a string whose length runs past the end.
        Assert.Throws<EndOfStreamException>(() => new DataInputStream(new byte[] { 0, 0, 1 }).ReadInt());
        Assert.Throws<EndOfStreamException>(() => new DataInputStream(new byte[] { 0, 5, 0x41 }).ReadUTF());
        var lang = new DataInputStream(new byte[] { 0, 0, 0, 7, 0, 5, 0x41 });
        Assert.Throws<EndOfStreamException>(() => new t_languageBean().LoadData(lang));
    }

    [Fact]
    public void StreamReadsBigEndianIntsAndModifiedUtf8()
    {
        // 0x01020304, -2, then "A\u00e9\u4e2d" + U+0000 (C0 80) as Java's writeUTF writes them.
        byte[] bytes =
        {
            1, 2, 3, 4, 0xFF, 0xFF, 0xFF, 0xFE,
            0, 8, 0x41, 0xC3, 0xA9, 0xE4, 0xB8, 0xAD, 0xC0, 0x80,
        };
        var stream = new DataInputStream(bytes);
        Assert.Equal(bytes.Length, stream.Available());
        Assert.Equal(0x01020304, stream.ReadInt());
        Assert.Equal(-2, stream.ReadInt());
        Assert.Equal("A\u00e9\u4e2d\u0000", stream.ReadUTF());
        Assert.Equal(0, stream.Available());
        Assert.Throws<EndOfStreamException>(() => stream.ReadInt());
        stream.Close();
    }
}
