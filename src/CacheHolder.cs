/*
 * Six static Hashtable fields serve as program-wide caches; nothing here creates them, so each is
 * null until some code assigns one.
 */
using System.Collections;

internal class CacheHolder
{
    internal static System.Collections.Hashtable ProjectCache;
    internal static System.Collections.Hashtable FeeCache;
    internal static System.Collections.Hashtable LookupCache;
    internal static System.Collections.Hashtable RateCache;
    internal static System.Collections.Hashtable ValueCache;
    internal static System.Collections.Hashtable SettingsCache;
}
