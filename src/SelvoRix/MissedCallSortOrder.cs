/*
 * Two orders for listing missed calls: earliest first or latest first.
 */
using System;

namespace SelvoRix
{
    [Serializable]
    public enum MissedCallSortOrder
    {
        EarliestFirst,
        LatestFirst
    }
}
