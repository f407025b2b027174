// The start: plays the engine's host part. It builds the main menu, then plays the commands typed on
// standard input, one a line, until quit or the end of input.
using System;
using UnityEngine;

Scenes.Install();
Host.Load(0);
while (Commands.Play(Console.ReadLine() ?? "quit"))
{
}
