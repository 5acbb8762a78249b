/*
 * Holds a fixed integer width and height, used to return grid measurements.
 */
using UnityEngine;

public class Size {
	private int Width_;
	private int Height_;
	
	public Size(int w, int h)
	{
		Width_		= w;
		Height_		= h;
	}
	
	public int GetWidth()
	{
		return Width_;
	}
	
	public int GetHeight()
	{
		return Height_;
	}
}
