namespace Messenger.Android
{
    public partial class BaseActivity
    {
        /// <summary>
        /// Asks Android for the request's permissions under its code; the answer comes back through
        /// OnRequestPermissionsResult.
        /// </summary>
        internal void HandlePermissionRequest(Permissions.PermissionRequest request)
        {
            RequestPermissions(request.Permissions, request.Code);
        }
    }
}
