/*
 * Samples one shared, lazily created FractalNoise at Time.time scaled by speed, giving smooth
 * pseudo-random values; each vector component uses its own second argument.
 */
using UnityEngine;

public class SmoothRandom
{
    private static FractalNoise s_Noise;

    public static Vector3 GetVector3(float speed)
    {
        float tt = Time.time*0.01f*speed;
        return new Vector3(SmoothRandom.Get().HybridMultifractal(tt, 15.73f, 0.58f),
                           SmoothRandom.Get().HybridMultifractal(tt, 63.94f, 0.58f),
                           SmoothRandom.Get().HybridMultifractal(tt, 0.2f, 0.58f));
    }

    public static float Get(float speed)
    {
		float tt = Time.time*0.01f*speed;
        // The extra 0.01 factor makes this vary 100 times slower than GetVector3 at the same
        // speed.
        return SmoothRandom.Get().HybridMultifractal(tt*0.01f, 15.7f, 0.65f);
    }

    static FractalNoise Get()
    {
        if (s_Noise == null)
        {
            s_Noise = new FractalNoise(1.27f, 2.04f, 8.36f);
        }
        return s_Noise;
    }
}
