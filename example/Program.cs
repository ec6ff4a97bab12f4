// The start: reads the commands of Host.Run from standard input, one a line.
using System;

string line;
while ((line = Console.ReadLine ()) != null) {
	if (line.Trim () == "") continue;
	Console.WriteLine ("> " + line);
	try {
		Host.Run (line);
	} catch (Exception e) {
		Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
	}
}
