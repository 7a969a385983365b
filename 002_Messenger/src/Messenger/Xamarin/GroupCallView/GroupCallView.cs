/*
 * Declares the group call view's two string bindable properties, both defaulting to null, and the
 * view whose GroupName and Username wrappers read and write them through GetValue and SetValue.
 */
using System;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.Xamarin.GroupCallView
{
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class GroupCallViewModule
    {
        public static readonly BindableProperty GroupNameProperty = BindableProperty.Create("GroupName", typeof(string), typeof(GroupCallView), null);
        public static readonly BindableProperty UsernameProperty = BindableProperty.Create("Username", typeof(string), typeof(GroupCallView), null);
    }

    /// <summary>
    /// The group call screen: the platform renderer opens the conference for GroupName as
    /// Username and calls ConferenceEnded when it closes.
    /// </summary>
    public class GroupCallView : View
    {
        public string GroupName
        {
            get => (string)GetValue(GroupCallViewModule.GroupNameProperty);
            set => SetValue(GroupCallViewModule.GroupNameProperty, value);
        }

        public string Username
        {
            get => (string)GetValue(GroupCallViewModule.UsernameProperty);
            set => SetValue(GroupCallViewModule.UsernameProperty, value);
        }

        /// <summary>
        /// A plain property rather than a bindable one: setting it raises no property-changed
        /// notification, and it holds one callback that each set replaces rather than combines
        /// with.
        /// </summary>
        public Action<Unit> ConferenceEnded { get; set; }
    }
}
