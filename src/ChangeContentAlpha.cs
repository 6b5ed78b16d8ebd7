using UnityEngine;

/// <summary>
/// Swaps between two texts every 3 seconds: the count of whole periods says which text shows, and
/// the alpha fades out and in over 0.3 s around each change.
/// </summary>
public class ChangeContentAlpha
{
    private const float Period = 3f;
    private const float Ramp = 0.3f;
    private readonly float _start = Time.time;

    public float ClaculateKeyValue(out int count)
    {
        float t = Time.time - _start;
        count = (int)(t / Period);
        float phase = t - count * Period;
        if (phase < Ramp)
        {
            return phase / Ramp;
        }
        if (phase > Period - Ramp)
        {
            return (Period - phase) / Ramp;
        }
        return 1f;
    }
}
