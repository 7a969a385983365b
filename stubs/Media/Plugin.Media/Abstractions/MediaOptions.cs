// Plugin.Media replacement: the options of picking and taking media (the fields the app sets).
namespace Plugin.Media.Abstractions
{
    public enum CameraDevice { Rear, Front }

    public enum PhotoSize { Small, Medium, Large, Full, Custom, MaxWidthHeight }

    public partial class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
        public bool RotateImage { get; set; } = true;
    }

    public partial class StoreCameraMediaOptions
    {
        public CameraDevice DefaultCamera { get; set; }
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
        public bool RotateImage { get; set; } = true;
    }

    public partial class StoreVideoOptions : StoreCameraMediaOptions
    {
    }
}
