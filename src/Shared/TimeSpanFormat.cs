using System;
using System.Collections.Generic;

namespace Shared
{
    /// <summary>
    /// Time spans as text for people: the long form spells the units out ("1 hour 5 minutes"), the
    /// short form abbreviates them ("1h 5m"). Both start at the largest non-zero unit and stop at
    /// seconds; a span under one second reads as 0 seconds.
    /// </summary>
    public static class TimeSpanFormat
    {
        public static string ToLongString(TimeSpan span)
        {
            return Format(span, new[] { " day", " hour", " minute", " second" }, true);
        }

        public static string ToShortString(TimeSpan span)
        {
            return Format(span, new[] { "d", "h", "m", "s" }, false);
        }

        /// <summary>
        /// A negative span is shown by its length.
        /// </summary>
        private static string Format(TimeSpan span, string[] units, bool plural)
        {
            span = span.Duration();
            int[] values = { span.Days, span.Hours, span.Minutes, span.Seconds };
            List<string> parts = new List<string>();
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] != 0 || (parts.Count == 0 && i == values.Length - 1))
                {
                    parts.Add(values[i] + units[i] + (plural && values[i] != 1 ? "s" : ""));
                }
            }
            return string.Join(" ", parts);
        }
    }
}
