/*
 * Builds a fixed set of 96 icon entries, each a Tuple<string, string> whose Item1 is one character
 * from the Unicode Private Use Area and whose Item2 is the value of Fonts.selveliaIcons. Callers
 * read the fields SelveliaIcon01 to SelveliaIcon96 directly, so the number in a field's name is
 * the only way to pick an entry. The static constructor fills every field in one pass the first
 * time any static member of the class is touched, and that includes the separate writable
 * LastIconIndex integer. After that pass, the 96 entries stay the same for the rest of the run.
 */
using Messenger;
namespace App.Layout {
    /// <summary>
    /// Because the class is static, it cannot be instantiated, and every caller shares the same
    /// fields. Because it is internal, only code in the same assembly can reach them. The names are
    /// padded to two digits, so sorting them as text gives the same order as sorting them by
    /// number. A hundredth entry would need three digits to keep that true. The number in a name is
    /// only a position and says nothing about the character stored in the entry.
    /// </summary>
    internal static class SelveliaIconSet {
        /// <summary>
        /// DebuggerBrowsableState.Never hides this field when a debugger expands the class in its
        /// variable and watch windows. To inspect an entry while debugging, evaluate it by its full
        /// name. In each pair, Item1 is the glyph string and Item2 is the font value read by the
        /// static constructor. The field is readonly and Tuple has no setters, so the pair cannot
        /// change once built. Holding a reference to it is enough, and copying the items out gives
        /// no extra protection.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon01;
        
        /// <summary>
        /// Neighbouring names do not hold neighbouring characters. Tracing the first four entries:
        /// 01 holds U+E83D, 02 holds U+E83C and 03 holds U+E83B, which count down by one. Entry 04
        /// then jumps to U+E83E, above all three. No entry can be worked out from another by
        /// arithmetic. Code that wants a particular icon must name its field, and code that walks
        /// the whole set must list the fields or find them by reflection over the static fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon02;
        
        /// <summary>
        /// A static readonly field can be assigned only in a field initializer or in the static
        /// constructor, and this class uses only the constructor. Adding an entry therefore takes
        /// two edits: the declaration with its attribute here, and one assignment in the
        /// constructor below. The compiler does not treat a missing assignment as an error. The
        /// field then stays null, and the first read of its Item1 throws NullReferenceException.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon03;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon04;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon05;
        
        /// <summary>
        /// Every glyph here lies between U+E000 and U+F8FF, the Unicode Private Use Area, where the
        /// standard gives code points no character meaning. What appears on screen depends entirely
        /// on the font that maps that code point, which is why each entry carries its font in
        /// Item2. Drawing Item1 in any other font shows whatever that font puts at the code point,
        /// which may be nothing at all.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon06;
        
        /// <summary>
        /// All 96 code points assigned in the constructor are pairwise distinct, so no two entries
        /// draw the same glyph and no two compare equal. Many values differ from another entry's
        /// value in only the last hex digit, such as U+E8D9 in entry 07 and U+E8D8 in entry 08. A
        /// one-digit slip during an edit can therefore copy another entry's value without any error
        /// at compile time or run time.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon07;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon08;
        
        /// <summary>
        /// Short sequential runs occur but do not hold as a rule. Entries 31, 32 and 33 hold
        /// U+E88A, U+E88B and U+E88C in order, and entries 44 to 46 hold U+E818 to U+E81A. Yet
        /// entry 34 drops back to U+E814 and entry 47 moves to U+E82F. Adjacent pairs also run in
        /// both directions: 29 and 30 count up from U+E89E to U+E89F, while 22 and 23 count down
        /// from U+E87D to U+E87C.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon09;
        
        /// <summary>
        /// Tuple.ToString formats an entry as "(Item1, Item2)". Logging or printing an entry
        /// therefore writes the raw Private Use Area character, which a log viewer without the icon
        /// font cannot show as the intended icon. To record which icon was used, log the field name
        /// or the code point, for example ((int)Item1[0]).ToString("X4"), which gives "E8DC" for
        /// this entry.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon10;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon11;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon12;
        
        /// <summary>
        /// The debugger attribute on each field changes only how debuggers display it. Reflection
        /// and ordinary code see the field as usual, so GetFields on this type still returns all 96
        /// icon entries along with LastIconIndex.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon13;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon14;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon15;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon16;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon17;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon18;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon19;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon20;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon21;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon22;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon23;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon24;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon25;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon26;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon27;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon28;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon29;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon30;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon31;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon32;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon33;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon34;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon35;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon36;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon37;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon38;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon39;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon40;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon41;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon42;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon43;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon44;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon45;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon46;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon47;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon48;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon49;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon50;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon51;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon52;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon53;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon54;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon55;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon56;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon57;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon58;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon59;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon60;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon61;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon62;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon63;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon64;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon65;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon66;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon67;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon68;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon69;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon70;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon71;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon72;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon73;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon74;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon75;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon76;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon77;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon78;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon79;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon80;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon81;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon82;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon83;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon84;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon85;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon86;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon87;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon88;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon89;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon90;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon91;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon92;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon93;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon94;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon95;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.String,global::System.String> SelveliaIcon96;
        
        /// <summary>
        /// Unlike the icon fields, this int is writable and the static constructor does not assign
        /// it. It holds the default 0 until some code stores a value. Every caller in the run
        /// shares the one value, and nothing in this class locks around reads or writes of it.
        /// Touching it, even just to read 0, first runs the static constructor, which builds all 96
        /// tuples and reads Fonts.selveliaIcons.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static int LastIconIndex;
        
        /// <summary>
        /// The runtime runs this constructor once, on the first access to any static member of the
        /// class. Other threads are blocked until it finishes, so no caller can see a half-filled
        /// set. Because the constructor is written out explicitly, the type is not marked
        /// beforefieldinit, and the work happens exactly at that first access rather than earlier.
        /// If anything inside throws, the type stays uninitialized, and every later access throws
        /// TypeInitializationException for the rest of the run.
        /// </summary>
        static SelveliaIconSet() {
            // This is the first read of Fonts.selveliaIcons, so any static initialization that
            // Fonts needs has finished by the time this line completes. A failure there surfaces
            // here, wrapped in this class's TypeInitializationException. Any entry built while the
            // value is null gets a null Item2, but its Item1 is still set. Code that draws with
            // Item2 has to cope with that case.
            SelveliaIconSet.SelveliaIcon01 = new global::System.Tuple<global::System.String,global::System.String>("\uE83D", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon02 = new global::System.Tuple<global::System.String,global::System.String>("\uE83C", Fonts.selveliaIcons);
            // Every entry reads Fonts.selveliaIcons while this constructor runs, and the tuples
            // keep the value read at that moment. A later change to that member does not update
            // these tuples. Changing it before first use switches the font for all 96 entries at
            // once.
            SelveliaIconSet.SelveliaIcon03 = new global::System.Tuple<global::System.String,global::System.String>("\uE83B", Fonts.selveliaIcons);
            // Each assignment reads only its own literal and Fonts.selveliaIcons, and no entry
            // depends on another. Reordering these lines therefore changes nothing a caller can
            // see, since the whole constructor finishes before any field can be read from outside.
            // Keeping the lines in name order only helps a reader match each field to its value.
            SelveliaIconSet.SelveliaIcon04 = new global::System.Tuple<global::System.String,global::System.String>("\uE83E", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon05 = new global::System.Tuple<global::System.String,global::System.String>("\uE89B", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon06 = new global::System.Tuple<global::System.String,global::System.String>("\uE87E", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon07 = new global::System.Tuple<global::System.String,global::System.String>("\uE8D9", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon08 = new global::System.Tuple<global::System.String,global::System.String>("\uE8D8", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon09 = new global::System.Tuple<global::System.String,global::System.String>("\uE8D4", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon10 = new global::System.Tuple<global::System.String,global::System.String>("\uE8DC", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon11 = new global::System.Tuple<global::System.String,global::System.String>("\uE8DD", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon12 = new global::System.Tuple<global::System.String,global::System.String>("\uE821", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon13 = new global::System.Tuple<global::System.String,global::System.String>("\uE8F2", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon14 = new global::System.Tuple<global::System.String,global::System.String>("\uE8F3", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon15 = new global::System.Tuple<global::System.String,global::System.String>("\uE882", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon16 = new global::System.Tuple<global::System.String,global::System.String>("\uE8CB", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon17 = new global::System.Tuple<global::System.String,global::System.String>("\uE8CA", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon18 = new global::System.Tuple<global::System.String,global::System.String>("\uE863", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon19 = new global::System.Tuple<global::System.String,global::System.String>("\uE865", Fonts.selveliaIcons);
            // All 96 tuples are built in this one pass, whether a caller ends up using one entry
            // or all of them. The first touch of the class therefore allocates 96 small Tuple
            // objects, and 96 Fonts.selveliaIcons reads happen together.
            SelveliaIconSet.SelveliaIcon20 = new global::System.Tuple<global::System.String,global::System.String>("\uE886", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon21 = new global::System.Tuple<global::System.String,global::System.String>("\uE862", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon22 = new global::System.Tuple<global::System.String,global::System.String>("\uE87D", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon23 = new global::System.Tuple<global::System.String,global::System.String>("\uE87C", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon24 = new global::System.Tuple<global::System.String,global::System.String>("\uE80D", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon25 = new global::System.Tuple<global::System.String,global::System.String>("\uE855", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon26 = new global::System.Tuple<global::System.String,global::System.String>("\uE815", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon27 = new global::System.Tuple<global::System.String,global::System.String>("\uE80C", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon28 = new global::System.Tuple<global::System.String,global::System.String>("\uE816", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon29 = new global::System.Tuple<global::System.String,global::System.String>("\uE89E", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon30 = new global::System.Tuple<global::System.String,global::System.String>("\uE89F", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon31 = new global::System.Tuple<global::System.String,global::System.String>("\uE88A", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon32 = new global::System.Tuple<global::System.String,global::System.String>("\uE88B", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon33 = new global::System.Tuple<global::System.String,global::System.String>("\uE88C", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon34 = new global::System.Tuple<global::System.String,global::System.String>("\uE814", Fonts.selveliaIcons);
            // Entry 35, at U+E90C, is the first entry whose code point is above U+E8FF. Entries
            // 42, 43, 52, 54, 59, 76, 77, 79, 80, 83 and 84 also fall in the U+E9xx range.
            // Counting them, 12 of the 96 code points start with E9 and the other 84 start with
            // E8. Code that assumes a single high byte for every glyph would mishandle those 12.
            SelveliaIconSet.SelveliaIcon35 = new global::System.Tuple<global::System.String,global::System.String>("\uE90C", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon36 = new global::System.Tuple<global::System.String,global::System.String>("\uE8D2", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon37 = new global::System.Tuple<global::System.String,global::System.String>("\uE836", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon38 = new global::System.Tuple<global::System.String,global::System.String>("\uE824", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon39 = new global::System.Tuple<global::System.String,global::System.String>("\uE892", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon40 = new global::System.Tuple<global::System.String,global::System.String>("\uE8F0", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon41 = new global::System.Tuple<global::System.String,global::System.String>("\uE8EE", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon42 = new global::System.Tuple<global::System.String,global::System.String>("\uE907", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon43 = new global::System.Tuple<global::System.String,global::System.String>("\uE90A", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon44 = new global::System.Tuple<global::System.String,global::System.String>("\uE818", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon45 = new global::System.Tuple<global::System.String,global::System.String>("\uE819", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon46 = new global::System.Tuple<global::System.String,global::System.String>("\uE81A", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon47 = new global::System.Tuple<global::System.String,global::System.String>("\uE82F", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon48 = new global::System.Tuple<global::System.String,global::System.String>("\uE833", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon49 = new global::System.Tuple<global::System.String,global::System.String>("\uE834", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon50 = new global::System.Tuple<global::System.String,global::System.String>("\uE837", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon51 = new global::System.Tuple<global::System.String,global::System.String>("\uE8C7", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon52 = new global::System.Tuple<global::System.String,global::System.String>("\uE917", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon53 = new global::System.Tuple<global::System.String,global::System.String>("\uE804", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon54 = new global::System.Tuple<global::System.String,global::System.String>("\uE909", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon55 = new global::System.Tuple<global::System.String,global::System.String>("\uE871", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon56 = new global::System.Tuple<global::System.String,global::System.String>("\uE88E", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon57 = new global::System.Tuple<global::System.String,global::System.String>("\uE8FE", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon58 = new global::System.Tuple<global::System.String,global::System.String>("\uE87A", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon59 = new global::System.Tuple<global::System.String,global::System.String>("\uE90B", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon60 = new global::System.Tuple<global::System.String,global::System.String>("\uE830", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon61 = new global::System.Tuple<global::System.String,global::System.String>("\uE867", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon62 = new global::System.Tuple<global::System.String,global::System.String>("\uE852", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon63 = new global::System.Tuple<global::System.String,global::System.String>("\uE810", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon64 = new global::System.Tuple<global::System.String,global::System.String>("\uE813", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon65 = new global::System.Tuple<global::System.String,global::System.String>("\uE85B", Fonts.selveliaIcons);
            // Entries 66 and 67 hold U+E899 and U+E898, counting down by one, the same pattern as
            // entries 07 and 08 and entries 16 and 17. Each pair of adjacent code points sits in a
            // different part of the range, so such pairs say nothing about the entries around
            // them.
            SelveliaIconSet.SelveliaIcon66 = new global::System.Tuple<global::System.String,global::System.String>("\uE899", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon67 = new global::System.Tuple<global::System.String,global::System.String>("\uE898", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon68 = new global::System.Tuple<global::System.String,global::System.String>("\uE885", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon69 = new global::System.Tuple<global::System.String,global::System.String>("\uE8CF", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon70 = new global::System.Tuple<global::System.String,global::System.String>("\uE86B", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon71 = new global::System.Tuple<global::System.String,global::System.String>("\uE827", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon72 = new global::System.Tuple<global::System.String,global::System.String>("\uE81B", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon73 = new global::System.Tuple<global::System.String,global::System.String>("\uE812", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon74 = new global::System.Tuple<global::System.String,global::System.String>("\uE86F", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon75 = new global::System.Tuple<global::System.String,global::System.String>("\uE86A", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon76 = new global::System.Tuple<global::System.String,global::System.String>("\uE902", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon77 = new global::System.Tuple<global::System.String,global::System.String>("\uE915", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon78 = new global::System.Tuple<global::System.String,global::System.String>("\uE8DE", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon79 = new global::System.Tuple<global::System.String,global::System.String>("\uE912", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon80 = new global::System.Tuple<global::System.String,global::System.String>("\uE901", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon81 = new global::System.Tuple<global::System.String,global::System.String>("\uE823", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon82 = new global::System.Tuple<global::System.String,global::System.String>("\uE89C", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon83 = new global::System.Tuple<global::System.String,global::System.String>("\uE919", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon84 = new global::System.Tuple<global::System.String,global::System.String>("\uE918", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon85 = new global::System.Tuple<global::System.String,global::System.String>("\uE808", Fonts.selveliaIcons);
            // This entry holds the lowest code point in the set, U+E801, and entry 83 holds the
            // highest, U+E919. Every glyph therefore lies in U+E801 through U+E919. That span
            // covers 0xE919 - 0xE801 + 1 = 281 positions, of which 96 hold an entry and 185 appear
            // in none.
            SelveliaIconSet.SelveliaIcon86 = new global::System.Tuple<global::System.String,global::System.String>("\uE801", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon87 = new global::System.Tuple<global::System.String,global::System.String>("\uE822", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon88 = new global::System.Tuple<global::System.String,global::System.String>("\uE826", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon89 = new global::System.Tuple<global::System.String,global::System.String>("\uE820", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon90 = new global::System.Tuple<global::System.String,global::System.String>("\uE8B1", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon91 = new global::System.Tuple<global::System.String,global::System.String>("\uE82A", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon92 = new global::System.Tuple<global::System.String,global::System.String>("\uE809", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon93 = new global::System.Tuple<global::System.String,global::System.String>("\uE8B9", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon94 = new global::System.Tuple<global::System.String,global::System.String>("\uE803", Fonts.selveliaIcons);
            SelveliaIconSet.SelveliaIcon95 = new global::System.Tuple<global::System.String,global::System.String>("\uE84D", Fonts.selveliaIcons);
            // This is the 96th and last assignment, one for each declared icon field, so none of
            // them is null once the constructor returns. LastIconIndex is the only static field
            // the constructor leaves at its default.
            SelveliaIconSet.SelveliaIcon96 = new global::System.Tuple<global::System.String,global::System.String>("\uE8C6", Fonts.selveliaIcons);
        }
    }
}
