/*
 * Map sources grouped by provider and style. Members take implicit values 0 to 10 in declared
 * order, so inserting or reordering members changes the numbers that get stored.
 */
using System;
using GMap.NET;

namespace SelvoRix
{
    [Serializable]
    public enum MapType
    {
        Google_Satellite,
        Google_Map,
        Google_Hybrid,
        Google_Terrain,
        Yahoo_Satellite,
        Yahoo_Map,
        Yahoo_Hybrid,
        Bing_Satellite,
        Bing_Map,
        Bing_Hybrid,
        OpenStreet_Map
    }
}
