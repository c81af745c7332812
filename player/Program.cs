// Starts the game. Arguments: the screen's width and height in pixels (default 1080 1920). Then one
// command a line on standard input, until the input ends or the game quits.
using System;

var player = new Player(args.Length > 1 ? int.Parse(args[0]) : 1080, args.Length > 1 ? int.Parse(args[1]) : 1920);
player.Show();
for (string line; !player.quit && (line = Console.ReadLine()) != null;)
{
    if (line.Trim().Length > 0)
    {
        Console.WriteLine("> " + line);
        player.Command(line);
    }
}
