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
    public readonly string saveFolder = Path.Combine(AppContext.BaseDirectory, "saves", Guid.NewGuid().ToString("N"));

    public string RunWith(string[] given, params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Menu.dll"));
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
