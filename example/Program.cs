// The start: does the host's part of Unity. Registers the two scenes, points ControlBD at the
// server address given as the first argument, loads the splash and runs frames on the commands
// read from standard input, printing after each what the engine did and the last frame drawn.
using System;
using UnityEngine;

Escenas.Registrar(args.Length > 0 ? args[0] : null);
Player.Load("LogoZalreren");
Console.Write(Player.Output());
string linea;
while(!Player.quit && (linea = Console.ReadLine()) != null){
	Console.Write(Escenas.Ejecutar(linea));
}
