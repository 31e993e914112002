using System;
using System.IO;
using Host;

// Launches the scene through host/'s own code into a save folder and runs commands.
public class Play
{
    public readonly string SaveFolder;
    public Game Game;

    public Play(string saveFolder = null)
    {
        if (saveFolder == null)
        {
            // a new player: the SDK answers as it does by default and the clock is the device's own
            Stubs.Android.U3dPlugin.ResetSwitches();
            UnbiasedTime.ResetOffset();
            UnityEngine.Engine.Seed = 12345; // the same course each time
        }
        SaveFolder = saveFolder ?? Path.Combine(Path.GetTempPath(), "snake-test-" + Guid.NewGuid().ToString("N"));
        Game = Game.Launch(SaveFolder);
    }

    // Runs the command lines; returns what was printed.
    public string Run(string commands) => Game.Run(commands);

    // A new launch on the same save folder.
    public Play Relaunch() => new Play(SaveFolder);
}
