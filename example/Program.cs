// Starts the game at the main menu, or at the scene named as argument, and takes the typed commands.
using System;

Host host = new Host(args.Length > 0 ? args[0] : "menu");
Console.WriteLine("commands: wait S, click X Y, key NAME, hold/release BUTTON, enter/exit NAME, set NAME MEMBER VALUE, show [NAME]");
Console.Write(host.Command("wait 0"));
string line;
while (!host.quit && (line = Console.ReadLine()) != null) {
	Console.Write(host.Command(line));
}
