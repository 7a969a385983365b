// Fabulous replacement: the place a program puts its root view.
namespace Fabulous
{
    public partial interface IHost
    {
        void SetRootView(object rootView);
    }
}
