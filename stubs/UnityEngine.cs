// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members that the
// object pool uses. The GUI calls stand in for the renderer and print one line each to standard output.
using System;

namespace UnityEngine
{
	public sealed class HelpURLAttribute : Attribute
	{
		public HelpURLAttribute(string url)
		{
		}
	}

	public sealed class DisallowMultipleComponent : Attribute
	{
	}

	public static class Mathf
	{
		public static int Max(int a, int b)
		{
			return Math.Max(a, b);
		}
	}

	public struct Rect
	{
		readonly float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + width + ", " + height + ")";
		}
	}

	public class Texture
	{
		public string name;
	}

	public class GUIStyle
	{
	}

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image)
		{
			Console.WriteLine("DrawTexture " + position + " " + image.name);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Console.WriteLine("Label " + position + " " + text);
		}
	}
}
