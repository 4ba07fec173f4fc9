/*
 * Stores a Width by Height field of booleans in a flat serializable list and can cover the true
 * cells with rectangles. Get and Set resize the list to Width*Height before each access.
 * GetRectangles scans a copy, so the grid itself is left unchanged.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

[Serializable]
public class Grid {

	public List<bool> data = new List<bool>();

	public int Width = 1;
	public int Height = 1;



	/// <summary>
	/// Pads with false or trims from the end; cells use row-major index x + y*Width, so changing
	/// Width after filling shifts which cell each value belongs to.
	/// </summary>
	private void EnsureSize()
	{
		while (data.Count < Width*Height)
		{
			data.Add(false);
		}
		while (data.Count > Width*Height)
		{
			data.RemoveAt(data.Count-1);
		}
	}

	public bool Get(int x, int y)
	{
		EnsureSize();
		if (x < 0 || x >= Width) return false;
		if (y < 0 || y >= Height) return false;
		int index = x + y * Width;
		return data[index];
	}

	public void Set(int x, int y, bool value)
	{
		EnsureSize();
		int index = x + y * Width;
		data[index] = value;
	}

	public List<Rect> GetRectangles()
	{
		Grid grid = new Grid();
		grid.Width = Width;
		grid.Height = Height;
		grid.data = new List<bool>(data);

		List<Rect> rects = new List<Rect>();

		for(int x = 0; x < Width; x++) // for each column
		{
			for (int y = 0; y < Height; y++) // for every element in that column
			{
				bool at = grid.Get(x, y);
				if (at)
				{
					//new rect at this position
					MakeRectangle(x, y,  ref rects, ref grid);
				}
			}
		}

		return rects;
	}

	private void MakeRectangle(int xp, int yp, ref List<Rect> rects, ref Grid grid)
	{
		int width = 1;
		int height = 1;

		for (int wx = xp + 1; wx < Width; wx++) // get width
		{
			if (grid.Get(wx, yp))
			{
				width+=1;
			}else break;
		}

		// Grows downward only for one-cell-wide runs, so a filled 2x2 block becomes two 2x1 rects,
		// at (0,0) and (0,1).
		if (width == 1)
		{
			for (int hy = yp + 1; hy < Height; hy++)
			{
				if (grid.Get (xp, hy))
				{
					height+=1;
				}else break;
			}
		}

		for (int fx = xp; fx < width+xp; fx++)
		{
			for (int fy = yp; fy < height+yp; fy++)
			{
				grid.Set(fx, fy, false);
			}
		}

		Rect r = new Rect (xp, yp, width, height);
		rects.Add(r);

	}
}
