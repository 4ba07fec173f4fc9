using UnityEngine;

/// <summary>
/// Fractal sums of 2D noise; octave i is weighted by lacunarity^(-H*i), and a fractional octave
/// count adds that fraction of one more octave.
/// </summary>
public class FractalNoise
{
    private float[] m_Exponent;
    private int m_IntOctaves;
    private float m_Octaves;
    private float m_Lacunarity;

    public FractalNoise(float inH, float inLacunarity, float inOctaves)
    {
        m_Lacunarity = inLacunarity;
        m_Octaves = inOctaves;
        m_IntOctaves = (int)inOctaves;
        m_Exponent = new float[m_IntOctaves + 1];
        for (int i = 0; i <= m_IntOctaves; i++)
        {
            m_Exponent[i] = (float)System.Math.Pow(m_Lacunarity, -inH * i);
        }
    }

    /// <summary>
    /// Each octave's signal (noise + offset) is scaled by the running weight, capped at 1, which
    /// the signal then scales.
    /// </summary>
    public float HybridMultifractal(float x, float y, float offset)
    {
        float result = (Noise(x, y) + offset) * m_Exponent[0];
        float weight = result;
        x *= m_Lacunarity;
        y *= m_Lacunarity;
        int i;
        for (i = 1; i < m_IntOctaves; i++)
        {
            if (weight > 1f) weight = 1f;
            float signal = (Noise(x, y) + offset) * m_Exponent[i];
            result += weight * signal;
            weight *= signal;
            x *= m_Lacunarity;
            y *= m_Lacunarity;
        }
        float remainder = m_Octaves - m_IntOctaves;
        if (remainder > 0f)
        {
            result += remainder * (Noise(x, y) + offset) * m_Exponent[i];
        }
        return result;
    }

    // Mathf.PerlinNoise mapped to -1..1.
    private static float Noise(float x, float y)
    {
        return Mathf.PerlinNoise(x, y) * 2f - 1f;
    }
}
