using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Xunit;

// the game and its engine stand-in keep global state: tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the Player as a user would, types the commands and keeps what it shows and logs (its random numbers seeded, so that a run repeats).</summary>
public sealed class PlayerRun
{
    public string Out;
    public string Log;

    /// <summary>Runs the Player with the commands; userData keeps the saves between runs (a new folder if null).</summary>
    public static PlayerRun Run(string userData, params string[] commands) => Start(userData, commands);

    /// <summary>
    /// The compiler fills in here with this file's path; callers never pass it.
    /// </summary>
    static PlayerRun Start(string userData, string[] commands, [CallerFilePath] string here = "")
    {
        // Null gives a new, empty folder, so the run starts with no saves.
        userData ??= Path.Combine(Path.GetTempPath(), "player-" + Guid.NewGuid().ToString("N"));
        var dll = Path.Combine(AppContext.BaseDirectory, "Player.dll");
        var psi = new ProcessStartInfo("dotnet", $"\"{dll}\" --debug --seed 1 --userdata \"{userData}\"")
        {
            WorkingDirectory = Path.GetDirectoryName(Path.GetDirectoryName(here)), // the checkout: Resources from src/Assets/Resources
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
        };
        using var p = Process.Start(psi);
        // Stderr is drained in the background while stdout is read below, so a full error pipe
        // can't stall the Player while this side waits on stdout.
        var err = p.StandardError.ReadToEndAsync();
        // The trailing quit ends the Player after the last command, and closing stdin marks the
        // end of input.
        foreach (var c in commands.Append("quit")) p.StandardInput.WriteLine(c);
        p.StandardInput.Close();
        // Stdout is read to its end before waiting, so a full output pipe can't hold the Player
        // back from exiting.
        var output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return new PlayerRun { Out = output, Log = err.Result };
    }
}
