/*
 * Builds one Fabulous view element for a Xamarin.Forms ContentView and keeps it, along with the
 * values used to build it, in static read-only fields. The static constructor first copies a run
 * of integer values from Messenger.Avatars into numbered key fields, raising two of them by one
 * when an optional view reference or creation callback is present. It then adds those optional
 * entries to the Messenger.Avatars extra-attributes builder, stores that builder, and creates the
 * element from factory, updater and keyed-updater objects supplied by Messenger.Avatars. All of
 * this happens in the static constructor, so it runs once per application domain, on the first
 * access to any static member of AvatarView, and every later reader sees the results of that
 * single run.
 */
using System.Diagnostics;
using Fabulous;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace App.Layout
{
    internal static partial class AvatarView
    {
        /// <summary>
        /// The finished element, assigned last in the static constructor, after the optional
        /// reference and callback entries have been added to the extra-attributes builder. Like
        /// every field here, it is marked DebuggerBrowsableState.Never, so debugger variable
        /// windows do not show it, although code can still read it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ViewElement AvatarElement;

        /// <summary>
        /// Assigned from Messenger.Avatars.AvatarExtraAttributes only after the optional Add calls
        /// for the view reference and creation callback have run.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly AttributesBuilder AvatarAttributes;

        /// <summary>
        /// Set to null in the static constructor, which is how F# represents None for an option, so
        /// this field holds no view reference. The reference that is actually attached comes from
        /// Messenger.Avatars.AvatarViewRef.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpOption<ViewRef> AvatarRef;

        /// <summary>
        /// Also None after initialization. The creation callback that is attached to the element's
        /// attributes is Messenger.Avatars.AvatarUpdateCallback, not this field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpOption<FSharpFunc<object, Unit>> AvatarCreated;

        /// <summary>
        /// The first numbered key. Unlike the others, it is fixed at 0 and is not read from
        /// Messenger.Avatars.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey01;

        /// <summary>
        /// Keys 02 through 66, 68 and 69 are plain copies of Messenger.Avatars values, with the
        /// source number one lower than the key number. For example, AvatarAttribKey02 takes
        /// AvatarValue001 and AvatarAttribKey10 takes AvatarValue009. Because they are read-only
        /// and set in the static constructor, they keep whatever Messenger.Avatars held when this
        /// type was first touched, even if those values change later.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey02;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey03;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey04;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey05;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey06;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey07;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey08;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey09;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey10;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey11;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey12;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey13;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey14;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey15;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey16;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey17;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey18;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey19;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey20;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey21;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey22;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey23;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey24;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey25;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey26;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey27;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey28;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey29;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey30;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey31;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey32;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey33;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey34;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey35;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey36;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey37;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey38;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey39;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey40;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey41;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey42;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey43;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey44;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey45;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey46;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey47;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey48;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey49;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey50;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey51;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey52;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey53;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey54;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey55;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey56;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey57;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey58;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey59;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey60;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey61;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey62;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey63;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey64;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey65;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey66;

        /// <summary>
        /// Raised by one only when Messenger.Avatars.AvatarViewRef is not null. For example, if
        /// AvatarValue066 were 5, this would be 5 with no reference and 6 with one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey67;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey68;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey69;

        /// <summary>
        /// Raised by one only when Messenger.Avatars.AvatarUpdateCallback is not null. For example,
        /// if AvatarValue069 were 8, this would be 8 with no callback and 9 with one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AvatarAttribKey70;

        /// <summary>
        /// A separate builder, constructed with AvatarValue070 as its argument. The static
        /// constructor adds nothing to it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly AttributesBuilder AvatarExtraBuilder;

        /// <summary>
        /// Neither read-only nor set in the static constructor, so it starts at the int default of
        /// 0. Any outside read or write of it runs the static constructor first, if that has not
        /// already happened.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int InitTrigger;

        /// <summary>
        /// Runs in four steps: compute the keys, add the optional entries to the extra-attributes
        /// builder, store that builder, then create the element. If any step throws, the type
        /// initializer fails, and every later access to AvatarView raises
        /// TypeInitializationException instead of retrying.
        /// </summary>
        static AvatarView()
        {
            // For both option fields, null is F# None.
            AvatarRef = null;
            AvatarCreated = null;
            // AvatarAttribKey01 gets a constant 0; each key after it is read from
            // Messenger.Avatars, so a missing or throwing member there fails the whole type
            // initializer.
            AvatarAttribKey01 = 0;
            AvatarAttribKey02 = Messenger.Avatars.AvatarValue001;
            AvatarAttribKey03 = Messenger.Avatars.AvatarValue002;
            AvatarAttribKey04 = Messenger.Avatars.AvatarValue003;
            AvatarAttribKey05 = Messenger.Avatars.AvatarValue004;
            AvatarAttribKey06 = Messenger.Avatars.AvatarValue005;
            AvatarAttribKey07 = Messenger.Avatars.AvatarValue006;
            AvatarAttribKey08 = Messenger.Avatars.AvatarValue007;
            AvatarAttribKey09 = Messenger.Avatars.AvatarValue008;
            AvatarAttribKey10 = Messenger.Avatars.AvatarValue009;
            AvatarAttribKey11 = Messenger.Avatars.AvatarValue010;
            AvatarAttribKey12 = Messenger.Avatars.AvatarValue011;
            AvatarAttribKey13 = Messenger.Avatars.AvatarValue012;
            AvatarAttribKey14 = Messenger.Avatars.AvatarValue013;
            AvatarAttribKey15 = Messenger.Avatars.AvatarValue014;
            AvatarAttribKey16 = Messenger.Avatars.AvatarValue015;
            AvatarAttribKey17 = Messenger.Avatars.AvatarValue016;
            AvatarAttribKey18 = Messenger.Avatars.AvatarValue017;
            AvatarAttribKey19 = Messenger.Avatars.AvatarValue018;
            AvatarAttribKey20 = Messenger.Avatars.AvatarValue019;
            AvatarAttribKey21 = Messenger.Avatars.AvatarValue020;
            AvatarAttribKey22 = Messenger.Avatars.AvatarValue021;
            AvatarAttribKey23 = Messenger.Avatars.AvatarValue022;
            AvatarAttribKey24 = Messenger.Avatars.AvatarValue023;
            AvatarAttribKey25 = Messenger.Avatars.AvatarValue024;
            AvatarAttribKey26 = Messenger.Avatars.AvatarValue025;
            AvatarAttribKey27 = Messenger.Avatars.AvatarValue026;
            AvatarAttribKey28 = Messenger.Avatars.AvatarValue027;
            AvatarAttribKey29 = Messenger.Avatars.AvatarValue028;
            AvatarAttribKey30 = Messenger.Avatars.AvatarValue029;
            AvatarAttribKey31 = Messenger.Avatars.AvatarValue030;
            AvatarAttribKey32 = Messenger.Avatars.AvatarValue031;
            AvatarAttribKey33 = Messenger.Avatars.AvatarValue032;
            AvatarAttribKey34 = Messenger.Avatars.AvatarValue033;
            AvatarAttribKey35 = Messenger.Avatars.AvatarValue034;
            AvatarAttribKey36 = Messenger.Avatars.AvatarValue035;
            AvatarAttribKey37 = Messenger.Avatars.AvatarValue036;
            AvatarAttribKey38 = Messenger.Avatars.AvatarValue037;
            AvatarAttribKey39 = Messenger.Avatars.AvatarValue038;
            AvatarAttribKey40 = Messenger.Avatars.AvatarValue039;
            AvatarAttribKey41 = Messenger.Avatars.AvatarValue040;
            AvatarAttribKey42 = Messenger.Avatars.AvatarValue041;
            AvatarAttribKey43 = Messenger.Avatars.AvatarValue042;
            AvatarAttribKey44 = Messenger.Avatars.AvatarValue043;
            AvatarAttribKey45 = Messenger.Avatars.AvatarValue044;
            AvatarAttribKey46 = Messenger.Avatars.AvatarValue045;
            AvatarAttribKey47 = Messenger.Avatars.AvatarValue046;
            AvatarAttribKey48 = Messenger.Avatars.AvatarValue047;
            AvatarAttribKey49 = Messenger.Avatars.AvatarValue048;
            AvatarAttribKey50 = Messenger.Avatars.AvatarValue049;
            AvatarAttribKey51 = Messenger.Avatars.AvatarValue050;
            AvatarAttribKey52 = Messenger.Avatars.AvatarValue051;
            AvatarAttribKey53 = Messenger.Avatars.AvatarValue052;
            AvatarAttribKey54 = Messenger.Avatars.AvatarValue053;
            AvatarAttribKey55 = Messenger.Avatars.AvatarValue054;
            AvatarAttribKey56 = Messenger.Avatars.AvatarValue055;
            AvatarAttribKey57 = Messenger.Avatars.AvatarValue056;
            AvatarAttribKey58 = Messenger.Avatars.AvatarValue057;
            AvatarAttribKey59 = Messenger.Avatars.AvatarValue058;
            AvatarAttribKey60 = Messenger.Avatars.AvatarValue059;
            AvatarAttribKey61 = Messenger.Avatars.AvatarValue060;
            AvatarAttribKey62 = Messenger.Avatars.AvatarValue061;
            AvatarAttribKey63 = Messenger.Avatars.AvatarValue062;
            AvatarAttribKey64 = Messenger.Avatars.AvatarValue063;
            AvatarAttribKey65 = Messenger.Avatars.AvatarValue064;
            AvatarAttribKey66 = Messenger.Avatars.AvatarValue065;
            // This null test is the same as the one guarding the RefAttribKey Add below, so the
            // key is one higher exactly when that extra attribute is added.
            AvatarAttribKey67 = Messenger.Avatars.AvatarViewRef == null
                ? Messenger.Avatars.AvatarValue066
                : Messenger.Avatars.AvatarValue066 + 1;
            AvatarAttribKey68 = Messenger.Avatars.AvatarValue067;
            AvatarAttribKey69 = Messenger.Avatars.AvatarValue068;
            // This null test is the same as the one guarding the CreatedAttribKey Add below, so
            // the key is one higher exactly when the callback attribute is added.
            AvatarAttribKey70 = Messenger.Avatars.AvatarUpdateCallback == null
                ? Messenger.Avatars.AvatarValue069
                : Messenger.Avatars.AvatarValue069 + 1;
            // Only AvatarValue070 reaches this builder; the optional reference and callback go to
            // AvatarExtraAttributes instead.
            AvatarExtraBuilder = new AttributesBuilder(Messenger.Avatars.AvatarValue070);

            // Only a present reference is added. Reading .Value on None, which is null, would
            // throw, so this check is what keeps the unwrap below from failing.
            if (Messenger.Avatars.AvatarViewRef != null)
            {
                // Stored under Fabulous's ViewElement.RefAttribKey, with the ViewRef taken out of
                // its option wrapper.
                Messenger.Avatars.AvatarExtraAttributes.Add(
                    ViewElement.RefAttribKey,
                    Messenger.Avatars.AvatarViewRef.Value);
            }

            // The same pattern for the callback: it is added only when Some, because reading
            // .Value on None would throw.
            if (Messenger.Avatars.AvatarUpdateCallback != null)
            {
                // Stored under ViewElement.CreatedAttribKey, with the callback taken out of its
                // option wrapper.
                Messenger.Avatars.AvatarExtraAttributes.Add(
                    ViewElement.CreatedAttribKey,
                    Messenger.Avatars.AvatarUpdateCallback.Value);
            }

            // Stored after both conditional Add calls, so the code that follows runs with both
            // optional entries already added.
            AvatarAttributes = Messenger.Avatars.AvatarExtraAttributes;
            // ContentView is the target type. A new factory, updater and keyed-updater instance is
            // constructed here, and since this constructor runs once, exactly one of each is made
            // by this code. The attributes argument is Messenger.Avatars.AvatarAttributes.
            AvatarElement = ViewElement.Create<ContentView>(
                new Messenger.Avatars.ContentViewFactory(),
                new Messenger.Avatars.ContentViewUpdater(),
                new Messenger.Avatars.NoopKeyedUpdaterA(),
                Messenger.Avatars.AvatarAttributes);
        }
    }
}
