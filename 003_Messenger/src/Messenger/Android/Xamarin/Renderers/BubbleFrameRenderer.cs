/*
 * Clips a bubble frame and its children to a rounded outline. The outline is rebuilt on every size
 * change and then used as the clip in both Draw and DrawChild.
 */
using Android.Graphics;
using Android.Views;
using Messenger.Xamarin.BubbleFrame;
using Microsoft.FSharp.Core;

namespace Messenger.Android.Xamarin.Renderers
{
	public class BubbleFrameRenderer : global::Xamarin.Forms.Platform.Android.ViewRenderer<BubbleFrameControl, ViewGroup>
	{
		internal Path path;

		protected override void OnSizeChanged(int w, int h, int oldW, int oldH)
		{
			BubbleFrameRenderer bubbleFrameRenderer = this;
			base.OnSizeChanged(w, h, oldW, oldH);
			path = bubbleFrameRenderer.createRoundedRectPath(w, h);
		}

		public override void Draw(Canvas canvas)
		{
			if (!object.ReferenceEquals(base.Element, null))
			{
				SetClipChildren(true);
				int num = canvas.Save();
				bool flag = canvas.ClipPath(path);
			}
			base.Draw(canvas);
		}

		/// <summary>
		/// Children are drawn only while an element is attached, and the clip is restored after
		/// each child.
		/// </summary>
		protected override bool DrawChild(Canvas canvas, global::Android.Views.View view, long drawingTime)
		{
			if (!object.ReferenceEquals(base.Element, null))
			{
				SetClipChildren(true);
				int num = canvas.Save();
				bool flag = canvas.ClipPath(path);
				bool flag2 = base.DrawChild(canvas, view, drawingTime);
				canvas.Restore();
				return flag2;
			}
			return false;
		}

		/// <summary>
		/// Keeps a 32-unit strip beside the rounded body. When Left is Some true, the strip goes on
		/// the left by shifting the body 32 to the right. For width 200 the body spans 0 to 168, or
		/// 32 to 200 when Left is set.
		/// </summary>
		internal Path createRoundedRectPath(float width, float height)
		{
			float num = width - 32f;
			FSharpOption<bool> pattern = (FSharpOption<bool>)base.Element.GetValue(BubbleFrameModule.Left);
			Path path = new Path();
			float num2;
			if (pattern != null && pattern.Value)
			{
				num2 = 32f;
			}
			else
			{
				num2 = 0f;
			}
			float num3 = num2;
			// Starts on the top edge 32 short of the right side, then curves into the top-right
			// corner.
			path.MoveTo(num3 + num - 32f, 0f);
			path.QuadTo(num3 + num, 0f, num3 + num, 32f);
			EdgeShapes.AddRightEdge(height, num, pattern, path, num3, null);
			EdgeShapes.AddLeftEdge(height, pattern, path, num3, null);
			path.LineTo(num3, 32f);
			path.QuadTo(num3, 0f, num3 + 32f, 0f);
			path.Close();
			return path;
		}
	}
}
