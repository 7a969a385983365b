namespace Messenger.Android
{
    /// <summary>
    /// Ids of the Android resources the code names (the head's layouts, drawables, arrays, attributes and navigation graph).
    /// </summary>
    public partial class Resource
    {
        public partial class Layout
        {
            public const int Tabbar = 0x7f0c0001;
            public const int Toolbar = 0x7f0c0002;
            public const int dropdown_item = 0x7f0c0003;
            // The Digest tab's fragment layout (DigestFragment inflates it by this id).
            public const int digest = 0x7f0d002f;
        }

        // The ids DigestFragment adds the news and sport fragments to.
        public partial class Id
        {
            public const int news_container = 0x7f0a01a2;
            public const int sport_container = 0x7f0a0217;
        }

        public partial class Drawable
        {
            public const int msg_reply = 0x7f080001;
        }

        public partial class Array
        {
            public const int com_google_android_gms_fonts_certs = 0x7f030001;
        }

        public partial class Attribute
        {
            public const int PopupMenuStyle = 0x7f040001;
        }

        public partial class Navigation
        {
            public const int cross_nav = 0x7f150003; // the graph DigestRenderer's NavHostFragment is created with
        }
    }
}
