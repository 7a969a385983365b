/*
 * Appends the bottom corners of a chat-bubble outline to an Android Path, continuing from the
 * path's current point. The coordinates fit AddRightEdge followed by AddLeftEdge. Each side gets
 * either a 32-unit rounded corner or a tail.
 */
using Android.Graphics;
using Microsoft.FSharp.Core;

namespace Messenger.Android.Xamarin.Renderers
{
	static class EdgeShapes
	{
		static internal void AddRightEdge (float height, float width, FSharpOption<bool> left, Path path, float sideX, Unit unitVar0)
		{
			// A null option is F# None. So the right side gets the plain corner unless left is
			// Some false.
			if (left == null || left.Value)
			{
				path.LineTo (sideX + width, height - 32);
				path.QuadTo (sideX + width, height, sideX + width - 32, height);
			}
			else
			{
				path.LineTo(sideX + width, height - 32);
				// The tail bulges 32 past the right side, dips back to a point 25 inside it at
				// height-14, and ends 70 inside it on the bottom line.
				path.QuadTo(sideX + width + 4, height + 4, sideX + width + 32, height);
				path.QuadTo(sideX + width - 12, height + 4, sideX + width - 25, height - 14);
				path.QuadTo(sideX + width - 38, height + 4, sideX + width - 70, height);
			}
		}

		static internal void AddLeftEdge(float height, FSharpOption<bool> left, Path path, float sideX, Unit unitVar0)
		{
			// Only Some true draws the tail here. This mirrors the right edge, so exactly one side
			// gets it.
			if (left != null && left.Value)
			{
				path.LineTo (sideX + 70, height);
				path.QuadTo (sideX + 38, height + 4, sideX + 25, height - 14);
				path.QuadTo (sideX + 12, height + 4, sideX - 32, height);
				path.QuadTo (sideX - 4, height + 4, sideX, height - 32);
			} 
			else
			{
				path.LineTo (sideX + 32, height);
				path.QuadTo (sideX, height, sideX, height - 32);
			}
		}
	}
}
