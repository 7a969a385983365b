/*
 * Builds the filter header of the calls page as a Fabulous view description: a two-column Grid
 * holding an "all" entry and a "missed" entry, each wrapped in a ContentView with a tap gesture
 * that sends a message through dispatch. The model's isAtCallsTab flag dims one entry to half
 * opacity and keeps the other at full opacity. The two tests are complements, so exactly one entry
 * looks active at any time. Platform checks choose the font weight, margin and column spacing. Two
 * generic helpers return new curried item attacher and updater function objects.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Core;
using Xamarin.Forms;
using Localization;
using static Fabulous.XamarinForms.View;

namespace Messenger
{
    public static partial class CallsPage
    {
        internal static partial class Views
        {
            /// <summary>
            /// Returns a ViewElement tree rather than live controls, so Fabulous creates or updates
            /// the real Grid from it. drawCallType gets false for the "all" entry and true for the
            /// "missed" entry. The same flag goes to getCallTypesVerticalOptions, which is how
            /// those calls tell the two entries apart.
            /// </summary>
            internal static ViewElement drawCallTypes(CallsPage.Model model, Microsoft.FSharp.Core.FSharpFunc<CallsPage.Message, Microsoft.FSharp.Core.Unit> dispatch)
            {
                // Labels are bold on iOS and plain elsewhere. The value is computed once and
                // shared by both drawCallType calls.
                global::Xamarin.Forms.FontAttributes v;

                if (Runtime.isiOS)
                {
                    v = global::Xamarin.Forms.FontAttributes.Bold;
                }
                else
                {
                    v = global::Xamarin.Forms.FontAttributes.None;
                }

                var fontAttributes = v;
                Thickness v_1;

                // On iOS the margin is 16 left and right, 8 top and 16 bottom. Other platforms
                // drop the top margin to 0 and raise the bottom to 22.
                if (Runtime.isiOS)
                {
                    v_1 = new Thickness(16.0, 8.0, 16.0, 16.0);
                }
                else
                {
                    v_1 = new Thickness(16.0, 0.0, 16.0, 22.0);
                }

                var margin = v_1;
                Microsoft.FSharp.Collections.FSharpList<ViewElement> children;
                var arg00 = drawCallType(model, fontAttributes, Resources.CallsPage_All, false);
                Microsoft.FSharp.Collections.FSharpList<ViewElement> gestureRecognizers;
                // The tap command is a unit-to-unit F# function built around dispatch. The builder
                // capacity of 1 matches the single Command attribute added next.
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> func = new AllCallsTapHandler(dispatch);
                AttributesBuilder attribBuilder = new AttributesBuilder(1);
                attribBuilder.Add(ViewAttributes.CommandAttribKey, func);
                var tapGesture = ViewElement.Create<TapGestureRecognizer>(new AllCallsTapRecognizerFactory(), new AllCallsTapRecognizerUpdater(), new AllCallsTapRecognizerAttacher(), attribBuilder);
                // This is a one-element F# list; it is converted to an array when stored as the
                // GestureRecognizers attribute.
                gestureRecognizers = Microsoft.FSharp.Collections.FSharpList<ViewElement>.Cons(tapGesture, Microsoft.FSharp.Collections.FSharpList<ViewElement>.Empty);
                global::Xamarin.Forms.LayoutOptions horizontalOptions;
                horizontalOptions = global::Xamarin.Forms.LayoutOptions.Start;
                double opacity;

                // The "all" entry is at full opacity when isAtCallsTab is false and at 0.5
                // otherwise. The "missed" entry below uses the opposite test. For example,
                // isAtCallsTab = true gives "all" 0.5 and "missed" 1.0.
                if (!model.isAtCallsTab)
                {
                    opacity = 1.0;
                }
                else
                {
                    opacity = 0.5;
                }

                global::Xamarin.Forms.LayoutOptions verticalOptions;
                verticalOptions = getCallTypesVerticalOptions(model, false);
                // The capacity of 5 matches the five attributes added: opacity, gestures,
                // horizontal options, vertical options and content.
                AttributesBuilder attribBuilder_1 = new AttributesBuilder(5);
                attribBuilder_1.Add(ViewAttributes.OpacityAttribKey, opacity);
                attribBuilder_1.Add(ViewAttributes.GestureRecognizersAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList<ViewElement>(gestureRecognizers));
                attribBuilder_1.Add(ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions);
                attribBuilder_1.Add(ViewAttributes.VerticalOptionsAttribKey, verticalOptions);
                attribBuilder_1.Add(ViewAttributes.ContentAttribKey, arg00);
                var allCallsView = ViewElement.Create<ContentView>(new AllCallsContentFactory(), new AllCallsContentUpdater(), new AllCallsContentAttacher(), attribBuilder_1);
                var arg0 = drawCallType(model, fontAttributes, Resources.CallsPage_Missed, true);
                Microsoft.FSharp.Collections.FSharpList<ViewElement> gestureRecognizers_2;
                // The "missed" entry repeats the same steps as the "all" entry but wraps dispatch
                // in a different handler type, so a tap here sends a different message.
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> func_1 = new ChangeMissedOnDispatcher(dispatch);
                AttributesBuilder attribBuilder_2 = new AttributesBuilder(1);
                attribBuilder_2.Add(ViewAttributes.CommandAttribKey, func_1);
                var missedTapGesture = ViewElement.Create<TapGestureRecognizer>(new MissedCallsTapRecognizerFactory(), new MissedCallsTapRecognizerUpdater(), new KeyedTapGestureRefresherNoOp(), attribBuilder_2);
                gestureRecognizers_2 = Microsoft.FSharp.Collections.FSharpList<ViewElement>.Cons(missedTapGesture, Microsoft.FSharp.Collections.FSharpList<ViewElement>.Empty);
                global::Xamarin.Forms.LayoutOptions horizontalOptions_1;
                horizontalOptions_1 = global::Xamarin.Forms.LayoutOptions.Start;
                double opacity_1;

                if (model.isAtCallsTab == true)
                {
                    opacity_1 = 1.0;
                }
                else
                {
                    opacity_1 = 0.5;
                }

                global::Xamarin.Forms.LayoutOptions verticalOptions_1;
                verticalOptions_1 = getCallTypesVerticalOptions(model, true);
                AttributesBuilder attribBuilder_3 = new AttributesBuilder(5);
                attribBuilder_3.Add(ViewAttributes.OpacityAttribKey, opacity_1);
                attribBuilder_3.Add(ViewAttributes.GestureRecognizersAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList<ViewElement>(gestureRecognizers_2));
                attribBuilder_3.Add(ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions_1);
                attribBuilder_3.Add(ViewAttributes.VerticalOptionsAttribKey, verticalOptions_1);
                attribBuilder_3.Add(ViewAttributes.ContentAttribKey, arg0);
                // Only this view sets Column to 1. The "all" view sets no column, so it stays in
                // the Grid's default column 0 and the two entries sit side by side.
                var missedCallsView = ViewElement.Create<ContentView>(new ContentViewCreator(), new ContentViewRefresher(), new KeyedContentViewRefresherNoOp(), attribBuilder_3).WithAttribute<int>(ViewAttributes.ColumnAttribKey, 1);
                // Children are ordered "all" first, then "missed".
                children = Microsoft.FSharp.Collections.FSharpList<ViewElement>.Cons(allCallsView, Microsoft.FSharp.Collections.FSharpList<ViewElement>.Cons(missedCallsView, Microsoft.FSharp.Collections.FSharpList<ViewElement>.Empty));
                // Two Auto columns, each sized to its content. Together with the Start horizontal
                // options, this keeps both entries packed to the left.
                var p = Microsoft.FSharp.Collections.FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Auto, Microsoft.FSharp.Collections.FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Auto, 
                                                                                                                                                                                               Microsoft.FSharp.Collections.FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Empty));
                double arg;

                // Android spaces the columns 32 units apart; other platforms use 24.
                if (Runtime.isAndroid)
                {
                    arg = 32.0;
                }
                else
                {
                    arg = 24.0;
                }

                var columnSpacing = arg;
                // The top padding of 9 applies on every platform, in addition to the
                // platform-specific margin.
                var padding = new Thickness(0.0, 9.0, 0.0, 0.0);
                // The capacity of 5 covers margin, padding, column definitions, column spacing and
                // children.
                var gridBuilder = new AttributesBuilder(5);
                gridBuilder.Add(ViewAttributes.MarginAttribKey, margin);
                gridBuilder.Add(ViewAttributes.PaddingAttribKey, padding);
                gridBuilder.Add(ViewAttributes.ColumnDefinitionsAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList<Fabulous.XamarinForms.InputTypes.Dimension>(p));
                gridBuilder.Add(ViewAttributes.ColumnSpacingAttribKey, columnSpacing);
                gridBuilder.Add(ViewAttributes.ChildrenAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList<ViewElement>(children));
                return ViewElement.Create<Grid>(new GridFactory(), new GridUpdater(), new GridAttachedPropertiesUpdater(), gridBuilder);
            }

            /// <summary>
            /// Each call returns a new ItemAttacher&lt;T&gt;. Its type is a curried function taking
            /// an int, an optional ViewElement, a ViewElement and a value of type T, and returning
            /// unit.
            /// </summary>
            internal static Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, 
            Microsoft.FSharp.Core.FSharpFunc<ViewElement, Microsoft.FSharp.Core.FSharpFunc<T, Microsoft.FSharp.Core.Unit>>>> CreateItemAttacher<T>()
            {
                return new ItemAttacher<T>();
            }

            /// <summary>
            /// Same curried shape as CreateItemAttacher, but each call returns a new
            /// ItemUpdater&lt;T&gt; instance.
            /// </summary>
            internal static Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, 
            Microsoft.FSharp.Core.FSharpFunc<ViewElement, Microsoft.FSharp.Core.FSharpFunc<T, Microsoft.FSharp.Core.Unit>>>> CreateItemUpdater<T>()
            {
                return new ItemUpdater<T>();
            }
        }
    }
}
