/*
 * Tests give each case its own empty temporary data folder, then check the files a run writes,
 * that a second run keeps an edited modinfo.json, and that a run with no arguments creates
 * nothing.
 */
using System;
using System.IO;
using System.Text.Json;
using Xunit;

namespace ModMaker.Tests;

public class ModMakerTests
{
    /// <summary>
    /// Points the game's data folder at a new empty folder and returns its mods folder
    /// </summary>
    private static string NewModsFolder()
    {
        string config = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        // On Unix, .NET reads ApplicationData from XDG_CONFIG_HOME, so this moves the mods folder
        // into the temporary folder; the variable is set for the whole process.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
        return Path.Combine(config, "VintagestoryData", "Mods");
    }

    [Fact]
    public void MakesModWithModInfoAndAssets()
    {
        string mods = NewModsFolder();
        Program.Main(new[] { "alpha" });
        using JsonDocument modInfo = JsonDocument.Parse(File.ReadAllText(Path.Combine(mods, "alpha", "modinfo.json")));
        Assert.Equal("alpha", modInfo.RootElement.GetProperty("modid").GetString());
        Assert.True(Directory.Exists(Path.Combine(mods, "alpha", "assets", "alpha")));
    }

    [Fact]
    public void LeavesExistingModUntouched()
    {
        string modInfo = Path.Combine(NewModsFolder(), "alpha", "modinfo.json");
        Program.Main(new[] { "alpha" });
        // Editing the file between the two runs lets the test see whether the second run overwrote
        // it.
        File.WriteAllText(modInfo, "edited");
        Program.Main(new[] { "alpha" });
        Assert.Equal("edited", File.ReadAllText(modInfo));
    }

    [Fact]
    public void NoArgumentMakesNoModsFolder()
    {
        string mods = NewModsFolder();
        Program.Main(new string[0]);
        // This holds only if the missing-argument path returns before any folder is made.
        Assert.False(Directory.Exists(mods));
    }
}
