using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

// The stand-in's screen is the shared Console.Out, and the scripts keep statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests
{
    // Runs one frame with the given input and returns the lines it drew.
    static string[] Frame(GameObject obj, string typed = null, string pressed = null, params string[] messages)
    {
        // Both fields are always overwritten, so a null here clears the previous frame's typing or
        // press instead of repeating it.
        GUI.typedText = typed;
        GUI.pressedCaption = pressed;
        TextWriter screen = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            // With no messages given, only OnGUI is sent, so Frame(obj) draws one frame without an
            // Update.
            foreach (string message in messages.DefaultIfEmpty("OnGUI"))
                obj.SendMessage(message);
        }
        finally
        {
            // Restored in finally so that an exception from a script, which reaches here
            // unwrapped, doesn't leave later output captured.
            Console.SetOut(screen);
        }
        return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    static long Value(string[] lines, string name)
    {
        // The angle brackets make the name match exactly: ">GC_TotalMemory<" doesn't match a line
        // holding ">Usage GC_TotalMemory<". Single throws on zero or several matches.
        string line = lines.Single(l => l.Contains(">" + name + "<"));
        // For example, "<color=white>-42<" yields -42.
        return long.Parse(Regex.Match(line, "<color=white>(-?\\d+)<").Groups[1].Value);
    }

    [Fact]
    public void MakeGarbageKeepsTheTypedMegabytesInUse()
    {
        GameObject obj = new GameObject();
        obj.AddComponent<MemoryCheckTest>();
        long before = Value(Frame(obj), "GC_TotalMemory");

        Frame(obj, "20", "Make Garbage");

        // A few KB of the runner's own garbage may go between the two readings.
        Assert.True(Value(Frame(obj), "GC_TotalMemory") - before >= 20 * 1000 * 1000);
    }

    [Fact]
    public void MakeGarbageRejectsTextAndReportsAFailedAllocationUntilOneSucceeds()
    {
        GameObject obj = new GameObject();
        obj.AddComponent<MemoryCheckTest>();

        Assert.Contains("abc", Frame(obj, "abc", "Make Garbage"));
        // With nothing typed, the field is expected to show 0 after rejected text.
        Assert.Contains("0", Frame(obj));

        Frame(obj, "1000", "Make Garbage");
        // The frame after a failed 1000 MB request is expected to warn, and its own 1 MB request
        // is expected to clear the warning by the next frame.
        Assert.Contains("<size=20><color=red>Not Enough Memory!!!</color></size>", Frame(obj, "1", "Make Garbage"));
        Assert.DoesNotContain(Frame(obj), l => l.Contains("Not Enough Memory!!!"));

        foreach (string count in new[] { "-1", "4096" })
        {
            Frame(obj, count, "Make Garbage");
            Assert.Contains(Frame(obj, "1", "Make Garbage"), l => l.Contains("Not Enough Memory!!!"));
        }
    }

    [Fact]
    public void MemoryStateShowsGrowthSinceAwakeInDebugBuildsOnly()
    {
        GameObject obj = new GameObject();
        obj.AddComponent<MemoryStateDisplayer>();
        // Allocated after Awake, so it counts as growth; GC.KeepAlive below keeps it reachable
        // through the reading.
        byte[] kept = new byte[8 * 1024 * 1024];

        Assert.True(Value(Frame(obj), "Usage GC_TotalMemory") >= kept.Length);

        Debug.isDebugBuild = false;
        string[] lines = Frame(obj);
        // Reset before asserting so that a failure doesn't leave later tests in a non-debug build.
        Debug.isDebugBuild = true;
        Assert.Empty(lines);
        GC.KeepAlive(kept);
    }

    [Fact]
    public void ScreenLogDrawsNewestFirstAndKeepsTheLast100()
    {
        GameObject obj = new GameObject();
        obj.AddComponent<LogDisplayer>();
        LogDisplayer.Instance.ScreenLog("one");
        LogDisplayer.Instance.ScreenLog("two");

        Assert.Equal(new[] { "On/Off", "two" }, Frame(obj));
        Assert.Equal(new[] { "On/Off", "two", "one" }, Frame(obj, null, "On/Off"));

        // These 99 entries make 101 in all. The expected 101 lines are On/Off plus the newest 100,
        // so "one" is dropped. The list also stays expanded without another press.
        for (int i = 0; i < 99; i++)
            LogDisplayer.Instance.ScreenLog("entry " + i);
        string[] lines = Frame(obj);
        Assert.Equal(101, lines.Length);
        Assert.Equal("two", lines.Last());
    }

    // The only test that creates a ConstantLogDisplayer, so none exists before it.
    [Fact]
    public void SystemInfoDrawsBothFPSLinesOnceAndRemovesThemOnDestroy()
    {
        GameObject obj = new GameObject();
        obj.AddComponent<SystemInfoDisplayer>();
        GameObject other = new GameObject();
        other.AddComponent<SystemInfoDisplayer>();
        Frame(obj, null, null, "Start");
        Frame(other, null, null, "Start");
        Assert.Single(obj.GetComponentsInChildren<ConstantLogDisplayer>(true));
        Assert.Empty(other.GetComponentsInChildren<ConstantLogDisplayer>(true));

        Time.deltaTime = 0.25f;
        Thread.Sleep(600);
        string[] lines = Frame(obj, null, null, "Update", "Update", "OnGUI");
        Assert.Equal(2, lines.Length);
        // 1 / 0.25 gives the expected 4.
        Assert.Equal("FPS    : 4", lines[0]);
        Assert.True(float.Parse(lines[1].Substring("FPS 2  : ".Length)) > 0);

        Assert.Empty(Frame(obj, null, null, "OnDestroy", "OnGUI"));
    }

    [Fact]
    public void HelpersFormatRichTextColoursAndLayers()
    {
        Assert.Equal("<size=10><color=red>FPS</color> = <color=white>60</color></size>", RichTextUtils.MakeRichFormat("FPS", "60"));
        Assert.Equal("FF0000", SystemUtil.ChangeColorValue(new Color(1, 0, 0)));
        // 0.5 × 255 = 127.5 is expected as 7F, so the fraction is truncated rather than rounded up
        // to 80.
        Assert.Equal("007FFF", SystemUtil.ChangeColorValue(new Color(0, 0.5f, 1)));

        GameObject root = new GameObject();
        GameObject child = new GameObject();
        GameObject grandchild = new GameObject();
        child.transform.SetParent(root.transform);
        grandchild.transform.SetParent(child.transform);
        SystemUtil.SetLayerOnAll(root, 5);
        Assert.Equal(new[] { 5, 5, 5 }, new[] { root.layer, child.layer, grandchild.layer });
    }
}
