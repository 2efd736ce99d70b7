/*
 * Groups a retry count with timeout and delay durations. The constructor stores the values without
 * checking their ranges.
 */
using System;

internal sealed class TimerSettings
{
    public int Retries;

    public TimeSpan Timeout;

    public TimeSpan Delay;

    public TimerSettings(int retries, TimeSpan timeout, TimeSpan delay)
    {
        Retries = retries;
        Timeout = timeout;
        Delay = delay;
    }
}
