// Plays the host, then prints what the menus do with each class.
using System;
using JollyCoop;
using JollyCoop.JollyMenu;
using Menu;

// Registers each argument as an unlocked class, turns on both mod flags, enables WatcherCoop, then
// prints for each class its co-op check, player 0's kept menu class and both menus' next class.
var select = new SlugcatSelectMenu();
foreach (var arg in args)
{
    select.unlocked.Add(new SlugcatStats.Name(arg, true));
}
ModManager.Watcher = ModManager.JollyCoop = true;
new WatcherCoop.WatcherCoop().OnEnable();
foreach (var name in select.unlocked)
{
    // Set before printing so SlugClassMenu(0, null) reads this class for player 0.
    JollyCustom.JollyOptions(0).playerClass = name;
    Console.WriteLine($"{name}: co-op {select.CheckJollyCoopAvailable(name)}, kept {JollyCustom.SlugClassMenu(0, null)}, next {new JollySlidingMenu().NextClass(name)}, arena next {new MultiplayerMenu().NextClass(name)}");
}
