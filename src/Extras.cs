/*
 * Wraps a loader in an OnModsInit hook that runs the game's own init first and then the loader,
 * logging exceptions instead of rethrowing them.
 */
using System;
using static On.RainWorld;

internal static class Extras
{
    /// <summary>
    /// Static, so every wrapper built here shares it: once any one loader succeeds, the others are
    /// skipped.
    /// </summary>
    static bool _initialized = false;
    public static hook_OnModsInit WrapInit(Action<RainWorld> loadResources)
    {
        return new hook_OnModsInit((orig, self) => 
        {
            orig(self);
            try
            {
                if(!_initialized)
                {
                    loadResources(self);
                    // Set once loaded, so a failed load is retried.
                    _initialized = true;
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogException(e);
            }
        });
    }
}
