// Xamarin.Forms.Platform.Android stand-in: ExportRendererAttribute, the assembly attribute joining a control to its Android renderer
// (Forms.Init registers every one found).
using System;

namespace Xamarin.Forms
{
	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed partial class ExportRendererAttribute : HandlerAttribute
	{
		public ExportRendererAttribute (Type handler, Type target) : base (handler, target) { }
		public ExportRendererAttribute (Type handler, Type target, Type [] supportedVisuals) : base (handler, target, supportedVisuals) { }
	}
}
