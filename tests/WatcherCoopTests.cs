/*
 * Runs the plugin's hooks through the stub menus and options. The static constructor enables the
 * plugin once before any test, and each instance constructor switches both mods back on because
 * one test turns Watcher off. All tests share static game state, so they live in one class.
 */
using System;
using System.Collections.Generic;
using JollyCoop;
using JollyCoop.JollyMenu;
using Menu;
using Xunit;
using static SlugcatStats;

// One class, as the game's state is static.
public class WatcherCoopTests
{
    /// <summary>
    /// Registration order makes the list White, Watcher, Red; record equality makes this Watcher
    /// equal to the stub's unregistered one.
    /// </summary>
    static Name White = new("White", true);
    static Name Watcher = new("Watcher", true);
    static Name Red = new("Red", true);
    static WatcherCoopTests()
    {
        new WatcherCoop.WatcherCoop().OnEnable();
    }
    public WatcherCoopTests()
    {
        ModManager.Watcher = ModManager.JollyCoop = true;
    }
    [Fact]
    public void CoopWithWatcherNeedsItUnlocked()
    {
        var menu = new SlugcatSelectMenu();
        // The stub's own check refuses Watcher whatever is unlocked, so true after unlocking shows
        // the hook's effect.
        Assert.False(menu.CheckJollyCoopAvailable(Watcher));
        menu.unlocked.Add(Watcher);
        Assert.True(menu.CheckJollyCoopAvailable(Watcher));
    }
    [Fact]
    public void PlayerSetToWatcherKeepsIt()
    {
        JollyCustom.JollyOptions(1).playerClass = Watcher;
        Assert.Equal(Watcher, JollyCustom.SlugClassMenu(1, White));
    }
    [Fact]
    public void CoopMenuOffersWatcherAndWraps()
    {
        var menu = new JollySlidingMenu();
        Assert.Equal(Watcher, menu.NextClass(White));
        // Red is last, so stepping wraps; unregistered Saint has index -1 and also starts at
        // White.
        Assert.Equal(White, menu.NextClass(Red));
        Assert.Equal(White, menu.NextClass(new Name("Saint")));
        ModManager.Watcher = false;
        Assert.Equal(Red, menu.NextClass(White));
    }
    [Fact]
    public void ArenaMenuOffersWatcherAndEndsWithNull()
    {
        var menu = new MultiplayerMenu();
        Assert.Equal(Watcher, menu.NextClass(White));
        Assert.Null(menu.NextClass(Red));
    }
    [Fact]
    public void WrapInitLoadsOnceAfterInitAndRetriesAfterAnError()
    {
        var log = new List<string>();
        // The loader throws while the log has under two entries: call one logs init then throws,
        // call two logs init and load, call three only init.
        var hook = Extras.WrapInit(_ => log.Add(log.Count < 2 ? throw new Exception() : "load"));
        hook(_ => log.Add("init"), null);
        hook(_ => log.Add("init"), null);
        hook(_ => log.Add("init"), null);
        Assert.Equal(new[] { "init", "init", "load", "init" }, log);
    }
}
