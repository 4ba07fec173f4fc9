/*
 * Holds a separate list of objects in each cell of a fixed Width by Height array; every list is
 * created empty in the constructor.
 */
using System.Collections.Generic;

/// <summary>
/// Grid containing a list of TObjects in every cell
/// </summary>
public class GridContainer<TObject>
{

    private List<TObject>[,] data;

    public int Width;
    public int Height;

    public GridContainer(int width, int height)
    {
        Width = width;
        Height = height;
        data = new List<TObject>[width, height];
        for (int w = 0; w < width; w++)
        {
            for (int h = 0; h < height; h++)
            {
                data[w, h] = new List<TObject>();
            }
        }
    }

    /// <summary>
    /// Returns the cell's live list, so changes to it change the grid; none of the accessors check
    /// indices, so callers use Valid first to avoid an IndexOutOfRangeException.
    /// </summary>
    public List<TObject> Get(int x, int y)
    {
        return data[x, y];
    }

    public void Add(int x, int y, TObject obj)
    {
        data[x,y].Add(obj);
    }

    public void Remove(int x, int y, TObject obj)
    {
        data[x, y].Remove(obj);
    }

    public void Clear(int x, int y)
    {
        data[x, y].Clear();
    }

    public bool Valid(int x, int y)
    {
        return (x >= 0 && x < Width && y >= 0 && y < Height);
    }
    
}
