/*
 * Reports that MapPoint could not be reached, with a fixed message and the causing exception kept
 * as InnerException.
 */
using System;

namespace MapPointInterface
{
    public class MapPointNotAvailableException : Exception
    {
        public MapPointNotAvailableException(Exception inner)
            : base("MapPoint is not available", inner)
        {

        }
    }
}
