// Stand-in for the game, its engine, mod loader and hook library (On.*), whose own code leaves
// Watcher out: only what the plugin calls.
using System;
using System.Collections.Generic;
using System.Linq;
using static Watcher.WatcherEnums;
using Name = SlugcatStats.Name;

namespace BepInEx
{
    /// <summary>
    /// The arguments are dropped here; BepInEx's attribute keeps them as its GUID, Name and Version
    /// properties.
    /// </summary>
    public class BepInPlugin(string guid, string name, string version) : Attribute;
    public class BaseUnityPlugin : UnityEngine.MonoBehaviour;
}

namespace UnityEngine
{
    public class MonoBehaviour;
    public static class Debug
    {
        /// <summary>
        /// Writes to standard error in this stub, whereas Unity's method logs the exception to the
        /// Unity console and player log.
        /// </summary>
        public static void LogException(Exception e) => Console.Error.WriteLine(e);
    }
}

public class RainWorld;

public static class ModManager
{
    public static bool Watcher, JollyCoop;
}

public class SlugcatStats
{
    public record Name
    {
        public static readonly Entries values = new();
        readonly string value;
        public Name(string value, bool register = false)
        {
            this.value = value;
            if (register)
            {
                values.Add(value);
            }
        }
        public int Index => values.IndexOf(value);
        public override string ToString() => value;
        public static Name Next(Name cur, bool wrap) => values.Skip((cur?.Index ?? -1) + 1).Select(v => new Name(v)).FirstOrDefault(n => n != SlugcatStatsName.Watcher) ?? (wrap ? Next(null, false) : null);
        public class Entries : List<string>
        {
            public string GetEntry(int index) => this[index];
        }
    }
}

namespace Watcher
{
    public static class WatcherEnums
    {
        public static class SlugcatStatsName
        {
            public static Name Watcher = new("Watcher");
        }
    }
}

namespace Menu
{
    public class SlugcatSelectMenu
    {
        public List<Name> unlocked = new();
        public bool SlugcatUnlocked(Name name) => unlocked.Contains(name);
        public bool CheckJollyCoopAvailable(Name slugcat) => On.Menu.SlugcatSelectMenu.CheckJollyCoopAvailable((_, s) => ModManager.JollyCoop && s != SlugcatStatsName.Watcher, this, slugcat);
    }
    public class MultiplayerMenu
    {
        public Name NextClass(Name curClass) => On.Menu.MultiplayerMenu.NextClass((_, c) => Name.Next(c, false), this, curClass);
    }
}

namespace JollyCoop
{
    public static class JollyCustom
    {
        public class Options
        {
            public Name playerClass;
        }
        static readonly Options[] players = new Options[4];
        public static Options JollyOptions(int playerNumber) => players[playerNumber] ??= new Options();
        public static Name SlugClassMenu(int playerNumber, Name fallback) => On.JollyCoop.JollyCustom.SlugClassMenu((p, f) => JollyOptions(p).playerClass is Name c && c != SlugcatStatsName.Watcher ? c : f, playerNumber, fallback);
    }
}

namespace JollyCoop.JollyMenu
{
    public class JollySlidingMenu
    {
        public Name NextClass(Name curClass) => On.JollyCoop.JollyMenu.JollySlidingMenu.NextClass((_, c) => Name.Next(c, true), this, curClass);
    }
}

namespace On
{
    public static class RainWorld
    {
        public delegate void orig_OnModsInit(global::RainWorld self);
        public delegate void hook_OnModsInit(orig_OnModsInit orig, global::RainWorld self);
    }
}

namespace On.Menu
{
    public static class SlugcatSelectMenu
    {
        public delegate bool orig_CheckJollyCoopAvailable(global::Menu.SlugcatSelectMenu self, Name slugcat);
        /// <summary>
        /// This is a plain settable delegate here. MonoMod's generated On hooks are events that
        /// chain every subscriber, but this field holds one delegate that the menu calls directly,
        /// and it throws if none is set.
        /// </summary>
        public static Func<orig_CheckJollyCoopAvailable, global::Menu.SlugcatSelectMenu, Name, bool> CheckJollyCoopAvailable;
    }
    public static class MultiplayerMenu
    {
        public delegate Name orig_NextClass(global::Menu.MultiplayerMenu self, Name curClass);
        public static Func<orig_NextClass, global::Menu.MultiplayerMenu, Name, Name> NextClass;
    }
}

namespace On.JollyCoop
{
    public static class JollyCustom
    {
        public delegate Name orig_SlugClassMenu(int playerNumber, Name fallback);
        public static Func<orig_SlugClassMenu, int, Name, Name> SlugClassMenu;
    }
}

namespace On.JollyCoop.JollyMenu
{
    public static class JollySlidingMenu
    {
        public delegate Name orig_NextClass(global::JollyCoop.JollyMenu.JollySlidingMenu self, Name curClass);
        public static Func<orig_NextClass, global::JollyCoop.JollyMenu.JollySlidingMenu, Name, Name> NextClass;
    }
}
