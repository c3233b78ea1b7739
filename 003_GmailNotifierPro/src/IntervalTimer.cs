// Tells a polling loop when a fixed interval has passed since the last time it said so.
using System;

internal sealed class IntervalTimer
{
    private readonly TimeSpan interval;
    private DateTime last = DateTime.MinValue;

    public IntervalTimer(int minutes, int seconds)
    {
        interval = new TimeSpan(0, minutes, seconds);
    }

    /// <summary>True on the first call and then once per interval.</summary>
    public bool IsElapsed()
    {
        DateTime now = DateTime.UtcNow;
        if (now - last < interval)
        {
            return false;
        }
        last = now;
        return true;
    }
}
