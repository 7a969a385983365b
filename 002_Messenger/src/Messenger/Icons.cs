/*
 * Gives each icon name used by the views a read-only property that returns one entry of
 * App.Layout.SelveliaIconSet. Every property is expression-bodied, so each read goes back to the
 * table and returns whatever tuple it holds then. Nothing is cached, copied or checked here.
 * Renaming a property breaks every view that uses the old name. Reordering or renumbering the
 * table entries changes which glyph a name shows, with no compile error.
 */
using System;

namespace Messenger
{
    /// <summary>
    /// The named icon glyphs (glyph, icon font). The names are the ones the views use; each points at
    /// one entry of the shared glyph table App.Layout.SelveliaIconSet, in table order, since the
    /// project holds no list of which glyph each name draws.
    /// </summary>
    public static class Icons
    {
        /// <summary>
        /// The names run in alphabetical order and the entries run from SelveliaIcon01 to
        /// SelveliaIcon34 in step with them. A name added in the middle shifts that pairing unless
        /// its table entry is placed to match.
        /// </summary>
        public static Tuple<string, string> addFilled => global::App.Layout.SelveliaIconSet.SelveliaIcon01;
        public static Tuple<string, string> addPersonCircuit => global::App.Layout.SelveliaIconSet.SelveliaIcon02;
        /// <summary>
        /// arrowLeft and arrowRight read two separate table entries, not one glyph used twice.
        /// </summary>
        public static Tuple<string, string> arrowLeft => global::App.Layout.SelveliaIconSet.SelveliaIcon03;
        public static Tuple<string, string> arrowRight => global::App.Layout.SelveliaIconSet.SelveliaIcon04;
        /// <summary>
        /// The three check icons each have their own entry, so views can use them independently.
        /// </summary>
        public static Tuple<string, string> checkCheckedCircle => global::App.Layout.SelveliaIconSet.SelveliaIcon05;
        public static Tuple<string, string> checkCircuit => global::App.Layout.SelveliaIconSet.SelveliaIcon06;
        public static Tuple<string, string> checkCircuitFilled => global::App.Layout.SelveliaIconSet.SelveliaIcon07;
        public static Tuple<string, string> closeFilled => global::App.Layout.SelveliaIconSet.SelveliaIcon08;
        public static Tuple<string, string> deleteCircuit => global::App.Layout.SelveliaIconSet.SelveliaIcon09;
        public static Tuple<string, string> dropCallCircuit => global::App.Layout.SelveliaIconSet.SelveliaIcon10;
        public static Tuple<string, string> emptyCircleCheckbox => global::App.Layout.SelveliaIconSet.SelveliaIcon11;
        public static Tuple<string, string> fileCircuit => global::App.Layout.SelveliaIconSet.SelveliaIcon12;
        public static Tuple<string, string> forwardCircuit => global::App.Layout.SelveliaIconSet.SelveliaIcon13;
        public static Tuple<string, string> incomingCallCircuit => global::App.Layout.SelveliaIconSet.SelveliaIcon14;
        public static Tuple<string, string> loadingCircuit => global::App.Layout.SelveliaIconSet.SelveliaIcon15;
        public static Tuple<string, string> messageCircuit => global::App.Layout.SelveliaIconSet.SelveliaIcon16;
        public static Tuple<string, string> messageUnreadCircuit => global::App.Layout.SelveliaIconSet.SelveliaIcon17;
        public static Tuple<string, string> micCircuit => global::App.Layout.SelveliaIconSet.SelveliaIcon18;
        public static Tuple<string, string> moreCircuit => global::App.Layout.SelveliaIconSet.SelveliaIcon19;
        public static Tuple<string, string> newCallCircuit => global::App.Layout.SelveliaIconSet.SelveliaIcon20;
        public static Tuple<string, string> notificationCircuit => global::App.Layout.SelveliaIconSet.SelveliaIcon21;
        public static Tuple<string, string> notificationTurnOffCircuit => global::App.Layout.SelveliaIconSet.SelveliaIcon22;
        public static Tuple<string, string> outgoingCallCircuit => global::App.Layout.SelveliaIconSet.SelveliaIcon23;
        public static Tuple<string, string> pauseCircuit => global::App.Layout.SelveliaIconSet.SelveliaIcon24;
        public static Tuple<string, string> pauseFilled => global::App.Layout.SelveliaIconSet.SelveliaIcon25;
        public static Tuple<string, string> playCircuit => global::App.Layout.SelveliaIconSet.SelveliaIcon26;
        /// <summary>
        /// The last few names keep their prefix and digit suffix as written; views refer to them by
        /// these exact strings.
        /// </summary>
        public static Tuple<string, string> selveliaPlayFilled => global::App.Layout.SelveliaIconSet.SelveliaIcon27;
        public static Tuple<string, string> selveliaSearch => global::App.Layout.SelveliaIconSet.SelveliaIcon28;
        public static Tuple<string, string> selveliaSendCircuit2 => global::App.Layout.SelveliaIconSet.SelveliaIcon29;
        public static Tuple<string, string> shareCircuit => global::App.Layout.SelveliaIconSet.SelveliaIcon30;
        public static Tuple<string, string> shareFilled => global::App.Layout.SelveliaIconSet.SelveliaIcon31;
        public static Tuple<string, string> stickersCircuit2 => global::App.Layout.SelveliaIconSet.SelveliaIcon32;
        public static Tuple<string, string> unlockCircuit => global::App.Layout.SelveliaIconSet.SelveliaIcon33;
        /// <summary>
        /// This is the last of 34 names, and no two of them share a table entry.
        /// </summary>
        public static Tuple<string, string> upArrow => global::App.Layout.SelveliaIconSet.SelveliaIcon34;
    }
}
