/*
 * Comparison operators for a number check: >, >=, <, <= and ==.
 */
using System;

namespace SelvoRix
{
    [Serializable]
    public enum NumberCheck
    {
        GREATER_THAN,
        GREATER_THAN_EQUAL,
        LESS_THAN,
        LESS_THAN_EQUAL,
        EQUALS
    }
}
