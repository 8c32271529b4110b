/*
 * Actions for an interrupted queued audio stream: nothing, retry the rest, or retry all of it.
 */
using System;

namespace SelvoRix
{
    [Serializable]
    public enum QueuedAudioStreamInteruptAction
    {
        Nothing = 0,
        RetryRemainingStream = 1,
        RetryEntireStream = 2
    }
}
