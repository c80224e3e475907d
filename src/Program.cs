/*
 * Adds the executable's Lib folder to the game's runtime search path, hooks an assembly resolver,
 * then runs ModMaker with the command-line arguments. The resolver probes Lib, the executable's
 * folder, then the game's mods folder, loading the first match.
 */
using System;
using System.IO;
using System.Reflection;
using Vintagestory.API.Config;

namespace ModMaker;

class Program
{
    public static void Main(string[] args)
    {
        // Add the Lib directory to search path and set up assembly resolution
        string localLibDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lib");
        // Lib is listed twice, ahead of the previous value, so it is searched first; an unset
        // variable leaves a trailing semicolon.
        string newSearchPath = $"{localLibDir};{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lib")};{Environment.GetEnvironmentVariable(RuntimeEnv.EnvSearchPathName)}";
        Environment.SetEnvironmentVariable(RuntimeEnv.EnvSearchPathName, newSearchPath);
        // Attached before Run, so loads during it reach the handler.
        AppDomain.CurrentDomain.AssemblyResolve += AssemblyResolve;

        new ModMaker().Run(args);
    }

    /// <summary>
    /// Handles assembly resolution for missing dependencies
    /// </summary>
    private static Assembly? AssemblyResolve(object? sender, ResolveEventArgs args)
    {
        try
        {
            string assemblyName = new AssemblyName(args.Name).Name + ".dll";
            string exeDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)!;

            // Try Lib folder first
            string libPath = Path.Combine(Path.Combine(exeDir, "Lib"), assemblyName);
            if (File.Exists(libPath))
            {
                return Assembly.LoadFrom(libPath);
            }

            // Try same directory as executable
            string exePath = Path.Combine(exeDir, assemblyName);
            if (File.Exists(exePath))
            {
                return Assembly.LoadFrom(exePath);
            }

            // Try VS mods directory
            string modsPath = Path.Combine(GamePaths.DataPathMods, assemblyName);
            if (File.Exists(modsPath))
            {
                return Assembly.LoadFrom(modsPath);
            }

            // Null lets the runtime report the load as failed.
            return null;
        }
        catch (Exception e)
        {
            // Probe or load errors are wrapped with the requested full name.
            throw new Exception("Failed loading assembly " + args.Name, e);
        }
    }
}
