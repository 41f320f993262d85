// The start: builds the scene, then plays one typed command a line.
using System;

Scene.Build();
string line;
while ((line = Console.ReadLine()) != null)
    Console.Write(Scene.Command(line));
