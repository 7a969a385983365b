// Fabulous replacement: runs a program with a Xamarin.Forms Application as host (its MainPage is the root).
using Xamarin.Forms;

namespace Fabulous.XamarinForms
{
    public static partial class XamarinFormsProgramModule
    {
        sealed class ApplicationHost : IHost
        {
            readonly Application app;

            internal ApplicationHost(Application app) { this.app = app; }

            public void SetRootView(object rootView)
            {
                app.MainPage = rootView as Page ?? new ContentPage { Content = (Xamarin.Forms.View)rootView };
            }
        }

        public static ProgramRunner<arg, model, msg> runWith<arg, model, msg>(Application app, arg argument, Program<arg, model, msg> program) =>
            ProgramModule.runWith(new ApplicationHost(app), argument, program);
    }
}
