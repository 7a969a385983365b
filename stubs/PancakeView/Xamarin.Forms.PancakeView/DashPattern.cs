// Xamarin.Forms.PancakeView replacement: the dash lengths of a dashed border.
namespace Xamarin.Forms.PancakeView
{
    public partial class DashPattern
    {
        public DashPattern(params int[] pattern) { Pattern = pattern ?? new int[0]; }

        public int[] Pattern { get; set; }
    }
}
