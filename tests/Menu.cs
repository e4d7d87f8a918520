using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

/// <summary>
/// Runs the start (the menu scene as the README starts it) with its own save folder, types the
/// commands and returns what it printed.
/// </summary>
public class Menu
{
    /// <summary>Saved progress in which world 2 is open on its first level.</summary>
    public const string WorldTwoOpen = "StarsPoints_World1=0,0#0,-1#0,-1#0,-1#0,-1#0,-1";

    public readonly string saveFolder = Path.Combine(AppContext.BaseDirectory, "saves", Guid.NewGuid().ToString("N"));
    string programFolder = AppContext.BaseDirectory;

    public string RunWith(string[] given, params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
        start.ArgumentList.Add(Path.Combine(programFolder, "Menu.dll"));
        given.ToList().ForEach(start.ArgumentList.Add);
        start.Environment["PERSISTENT_DATA_PATH"] = saveFolder;

        using (Process process = Process.Start(start))
        {
            process.StandardInput.Write(string.Join("\n", commands) + "\n");
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }

    /// <summary>Runs from here on a copy of the program whose GameData.xml has this text replaced.</summary>
    public Menu WithGameData(string text, string replacement)
    {
        programFolder = Path.Combine(saveFolder, "program");

        foreach (string file in Directory.GetFiles(AppContext.BaseDirectory).Where(file => new[] { "Menu.", "Game.", "Stubs." }.Any(Path.GetFileName(file).StartsWith))
            .Concat(Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), "*", SearchOption.AllDirectories)))
        {
            string copy = Path.Combine(programFolder, Path.GetRelativePath(AppContext.BaseDirectory, file));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy);
        }

        string gameData = Path.Combine(programFolder, "Resources", "GameData.xml");
        File.WriteAllText(gameData, File.ReadAllText(gameData).Replace(text, replacement));
        return this;
    }

    public string Run(params string[] commands)
    {
        return RunWith(new string[0], commands);
    }

    /// <summary>The show line of the object at this path: the last one printed, or the first.</summary>
    public static string Shown(string output, string path, bool first = false)
    {
        string[] lines = output.Split('\n').Where(line => line.StartsWith(path + " ")).ToArray();
        return first ? lines.First() : lines.Last();
    }

    public string Saved(string key)
    {
        return File.ReadAllLines(Path.Combine(saveFolder, "PlayerPrefs.txt")).Where(line => line.StartsWith(key + "=")).Select(line => line.Substring(key.Length + 1)).FirstOrDefault();
    }
}
