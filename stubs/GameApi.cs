// Stand-in for the game's API assembly: only the two members that Program.cs reads.
using System;
using System.IO;

namespace Vintagestory.API.Config;

public static class RuntimeEnv
{
    /// <summary>
    /// The environment variable through which the system finds native libraries
    /// </summary>
    public static readonly string EnvSearchPathName = OperatingSystem.IsWindows() ? "PATH" : "LD_LIBRARY_PATH";
}

public static class GamePaths
{
    /// <summary>
    /// The mods folder of the game's data folder
    /// </summary>
    public static string DataPathMods => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "VintagestoryData", "Mods");
}
