/*
 * Supplies the attached-property updaters that the page cache hands to view elements.
 * AttachedEntry forwards every call to Fabulous' ViewBuilders.UpdateViewAttachedProperties, which
 * moves a child's attached values, such as grid row or layout bounds, from the previous and
 * current element onto the target control. The sealed subclasses add no behaviour of their own;
 * each is a separately named type for the same updater.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;

namespace Messenger
{
    public static partial class AppPageCache
    {
        /// <summary>The attached-property updater of a page's content: the grid cell, bounds... a child carries.</summary>
        internal class AttachedEntry<T> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit>
        {
            /// <summary>
            /// prev is ValueNone when there is no earlier element to compare against.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target)
            {
                // All four arguments are passed through unchanged.
                ViewBuilders.UpdateViewAttachedProperties(key, prev, curr, target);
                // null is F#'s unit value.
                return null;
            }
        }

        /// <summary>
        /// Each of these empty subclasses behaves exactly like AttachedEntry&lt;T&gt;.
        /// </summary>
        internal sealed class SoundSelectionEntry<T> : AttachedEntry<T> { }
        internal sealed class NotificationAndSoundEntry<T> : AttachedEntry<T> { }
        internal sealed class DataStorageEntry<T> : AttachedEntry<T> { }
        internal sealed class TakePhotoVideoEntry<T> : AttachedEntry<T> { }
        internal sealed class ImageListEntry<T> : AttachedEntry<T> { }
        internal sealed class InviteContactsEntry<T> : AttachedEntry<T> { }
        internal sealed class ContactsEntry<T> : AttachedEntry<T> { }
        internal sealed class FallbackEntry<T> : AttachedEntry<T> { }
        internal sealed class FirstViewUpdater<T> : AttachedEntry<T> { }
        internal sealed class SecondViewUpdater<T> : AttachedEntry<T> { }
        internal sealed class ThirdViewUpdater<T> : AttachedEntry<T> { }
        internal sealed class FourthViewUpdater<T> : AttachedEntry<T> { }
        internal sealed class FifthViewUpdater<T> : AttachedEntry<T> { }
        internal sealed class SixthViewUpdater<T> : AttachedEntry<T> { }
        internal sealed class SeventhViewUpdater<T> : AttachedEntry<T> { }
        internal sealed class EighthViewUpdater<T> : AttachedEntry<T> { }
        internal sealed class WebPageUpdater<T> : AttachedEntry<T> { }
        internal sealed class FullImagePageUpdater<T> : AttachedEntry<T> { }
        internal sealed class SettingsPageUpdater<T> : AttachedEntry<T> { }
        internal sealed class ProfilePageUpdater<T> : AttachedEntry<T> { }
        internal sealed class ChannelInfoPageUpdater<T> : AttachedEntry<T> { }
        internal sealed class ChatsInfoPageUpdater<T> : AttachedEntry<T> { }
        internal sealed class CommunicationEditPageUpdater<T> : AttachedEntry<T> { }
    }
}
