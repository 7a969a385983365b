// Plugin.Media replacement: the media picker the app calls.
using System.Threading;
using System.Threading.Tasks;

namespace Plugin.Media.Abstractions
{
    public partial interface IMedia
    {
        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null, CancellationToken token = default);
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options, CancellationToken token = default);
        Task<MediaFile> TakeVideoAsync(StoreVideoOptions options, CancellationToken token = default);
    }
}
