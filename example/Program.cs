// The start: loads the title scene, then plays the typed commands, one a line, until the input ends.
using System;

Scenes.Register();
Console.Write(Commands.Run("load 0"));
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    Console.Write(Commands.Run(line));
}
