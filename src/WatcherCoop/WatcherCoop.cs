/*
 * Makes the Watcher selectable in the Jolly Co-op and multiplayer menus by hooking four game
 * methods when the plugin is enabled. CoopCheck marks the Watcher as available for co-op, and
 * IsNamedWatcher keeps a player's stored Watcher choice. The two NextClass hooks step through the
 * registered slugcat names and return the Watcher directly when it comes next, leaving every other
 * choice to the game's own method.
 */
using BepInEx;
using Menu;
using System.Security.Permissions;
using UnityEngine;
using System.Security;
using JollyCoop;
using JollyCoop.JollyMenu;
using static Watcher.WatcherEnums;

namespace WatcherCoop;

[BepInPlugin("jollycoopforwatcher", "Watcher Co-op", "1.0.2")]
class WatcherCoop : BaseUnityPlugin
{
    public void OnEnable()
    {
        On.Menu.SlugcatSelectMenu.CheckJollyCoopAvailable += CoopCheck;
        On.JollyCoop.JollyCustom.SlugClassMenu += IsNamedWatcher;
        On.JollyCoop.JollyMenu.JollySlidingMenu.NextClass += NextClassHook;
        On.Menu.MultiplayerMenu.NextClass += MPNextClassHook;
    }
    private bool CoopCheck(On.Menu.SlugcatSelectMenu.orig_CheckJollyCoopAvailable orig, SlugcatSelectMenu self, SlugcatStats.Name slugcat)
    {
        // Only when both the Watcher and Jolly Co-op mods are active is availability decided here,
        // by whether the Watcher is unlocked.
        if(ModManager.Watcher && slugcat == SlugcatStatsName.Watcher && ModManager.JollyCoop)
        {
            return self.SlugcatUnlocked(slugcat);
        }
        return orig(self, slugcat); 
    }
    private SlugcatStats.Name IsNamedWatcher(On.JollyCoop.JollyCustom.orig_SlugClassMenu orig, int playerNumber, SlugcatStats.Name fallback)
    {
        // A player whose saved class is the Watcher gets it back instead of whatever the original
        // returns.
        if (JollyCoop.JollyCustom.JollyOptions(playerNumber).playerClass == SlugcatStatsName.Watcher)
        {
            return SlugcatStatsName.Watcher;
        }
        return orig(playerNumber, fallback);
    }
    private SlugcatStats.Name NextClassHook(On.JollyCoop.JollyMenu.JollySlidingMenu.orig_NextClass orig, JollySlidingMenu self, SlugcatStats.Name curClass)
    {
        SlugcatStats.Name newClass;
        if (curClass == null)
        {
            newClass = new SlugcatStats.Name(SlugcatStats.Name.values.GetEntry(0));
        }
        else
        {
            // Index -1 means the name is unregistered. With 10 names, index 9 is the last one.
            // Both cases restart from the first entry by calling NextClass(null), which passes
            // through this hook again.
            if (curClass.Index >= SlugcatStats.Name.values.Count - 1 || curClass.Index == -1)
            {
                return self.NextClass(null);
            }
            newClass = new SlugcatStats.Name(SlugcatStats.Name.values.GetEntry(curClass.Index + 1));
        }
        if (ModManager.Watcher && newClass == SlugcatStatsName.Watcher)
        {
            return newClass;
        }
        // For any other next name, the original picks the next class itself, starting from
        // curClass.
        return orig(self, curClass);
    }
    private SlugcatStats.Name MPNextClassHook(On.Menu.MultiplayerMenu.orig_NextClass orig, MultiplayerMenu self, SlugcatStats.Name curClass)
    {
        SlugcatStats.Name newClass;
        if (curClass == null)
        {
            newClass = new SlugcatStats.Name(SlugcatStats.Name.values.GetEntry(0));
        }
        else
        {
            if (curClass.Index >= SlugcatStats.Name.values.Count - 1 || curClass.Index == -1)
            {
                // At the end of the list this hook returns null instead of wrapping around.
                return null;
            }
            newClass = new SlugcatStats.Name(SlugcatStats.Name.values.GetEntry(curClass.Index + 1));
        }
        if (ModManager.Watcher && newClass == SlugcatStatsName.Watcher)
        {
            return newClass;
        }
        return orig(self, curClass);
    }
}
