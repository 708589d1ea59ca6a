// The example: `dotnet run --project example -- SCENE`, then the host's commands on standard input.
using System;
using UnityEngine;

Scenes.Register();
if (args.Length != 1)
{
	Console.Error.WriteLine("usage: dotnet run --project example -- SCENE   (samples, lightshafts, menu, game, sequencer)");
	return 2;
}
Host.Run(args[0], Console.In);
return 0;
