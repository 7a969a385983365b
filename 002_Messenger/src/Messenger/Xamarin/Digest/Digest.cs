using System;
using Xamarin.Forms;

namespace Messenger.Xamarin.Digest
{
    /// <summary>
    /// The Digest tab: the news and sport widgets for the signed-in user. The platform renderer
    /// hosts the widgets and reads these settings when it creates them.
    /// </summary>
    public class Digest : View
    {
        public int UserId { get; set; }
        public string FullName { get; set; }
        public string Phone { get; set; }
        public string NewsBackendUrl { get; set; }
        public string SportBackendUrl { get; set; }
        /// <summary>Called with true to show the app's top bar and false to hide it.</summary>
        public Action<bool> TopBarAction { get; set; }
    }
}
