// The game's start, as Unity's player would run it: `dotnet run --project host [-- FILE]`.
// Commands come from FILE or standard input, one a line (# starts a comment).
// Saves live in $SNAKE_SAVE, else in save/ under the current folder; a new folder is a first launch.
using System;
using System.IO;
var save = Environment.GetEnvironmentVariable("SNAKE_SAVE") ?? Path.Combine(Directory.GetCurrentDirectory(), "save");
var input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
var game = Host.Game.Launch(save, Console.Out);
string line;
while (!game.Quitted && (line = input.ReadLine()) != null)
    game.Command(line);
