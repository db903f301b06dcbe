// The start: plays the engine for the game's scenes, a line of standard input a click (see README).
using System;

var adres = args.Length > 0 ? args[0] : "127.0.0.1";
var motor = new Motor(adres, adres);
string satir;
while ((satir = Console.ReadLine()) != null && motor.Satir(satir)) { }
