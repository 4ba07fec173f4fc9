/*
 * Static helpers that paint solid rectangles and filled circles into a Texture2D; Texture2D needs
 * Apply before the changes reach the GPU.
 */
using UnityEngine;

public class TextureUtil {

    public static void FillEntire(Texture2D texture, Color color)
    {
        FillRect(texture, 0, 0, texture.width, texture.height, color);
    }

    public static void FillRect(Texture2D texture, int x, int y, int w, int h, Color color)
    {
        int count = w*h;
        Color[] colors = new Color[count];
        while (--count >= 0)
        {
            colors[count] = color;
        }
        texture.SetPixels(x,y, w,h, colors);
    }

    public static void FillCircle(Texture2D texture, int orgX, int orgY, int radius, Color color)
    {
        int radiusSquared = radius*radius;

        for (int yy = -radius; yy <= radius; yy++)
        {
            for (int xx = -radius; xx <= radius; xx++)
            {
                // Pixels within radius of the origin are painted; radius 2 covers 13 pixels, and
                // radius 0 covers only the origin.
                if (xx*xx + yy*yy <= radiusSquared)
                {
                    texture.SetPixel(orgX+xx, orgY+yy, color);
                }
            }
        }
    }

}
