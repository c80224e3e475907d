/*
 * Creates a content mod from a mod id given on the command line: an assets folder named after the
 * id, plus an indented modinfo.json, under the game's mods folder.
 */
using System;
using System.IO;
using System.Text.Json;
using Vintagestory.API.Config;

namespace ModMaker;

/// <summary>
/// Makes a new content mod in the game's mods folder
/// </summary>
class ModMaker
{
    public void Run(string[] args)
    {
        if (args.Length == 0)
        {
            Console.WriteLine("Usage: ModMaker <modid>");
            return;
        }

        string modId = args[0];
        string modDir = Path.Combine(GamePaths.DataPathMods, modId);
        // Checking before creating means a second run with the same id changes nothing in an
        // existing mod.
        if (Directory.Exists(modDir))
        {
            Console.WriteLine($"A mod folder for {modId} already exists: {modDir}");
            return;
        }

        // CreateDirectory also makes the mod folder and any missing parents, so the file write
        // below has a folder to go into.
        Directory.CreateDirectory(Path.Combine(modDir, "assets", modId));
        var modInfo = new { type = "content", modid = modId, name = modId, version = "1.0.0" };
        File.WriteAllText(Path.Combine(modDir, "modinfo.json"), JsonSerializer.Serialize(modInfo, new JsonSerializerOptions { WriteIndented = true }));
        Console.WriteLine($"Made mod {modId} in {modDir}");
    }
}
