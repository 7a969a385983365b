/*
 * Builds a single-row Fabulous grid with one 32-point, centered label per digit. Tapping any label
 * moves focus to the input field referenced by inputViewRef, so the labels act as display cells
 * for text typed into that field.
 */
using Fabulous;
using Fabulous.XamarinForms;
using static Fabulous.XamarinForms.InputTypes;
using Messenger.Xamarin.InputField;
using Microsoft.FSharp.Core;
using System;
using System.Linq;

namespace Messenger.SharedControls
{
  [Serializable]
  public class CodeInput
  {

    internal FSharpFunc<string, Unit> onComplete;
    internal ViewRef<InputFieldControl> inputViewRef;
    internal int digitsAmount;
    /// <summary>
    /// draw reads these refs by index from 0 to digitsAmount minus 1, so the array needs at least
    /// digitsAmount entries.
    /// </summary>
    internal ViewRef<global::Xamarin.Forms.Label>[] cellsViewRefs;
    public ViewElement draw
    {
      get
      {
        // Each label goes into the column matching its index. For example, a digitsAmount of 4
        // gives labels in columns 0 through 3.
        var cells = Enumerable.Range(0, digitsAmount)
          .Select(index =>
            View.Label(@ref: cellsViewRefs[index],
            horizontalTextAlignment: global::Xamarin.Forms.TextAlignment.Center,
            font: global::Xamarin.Forms.Font.SystemFontOfSize(32),
            gestureRecognizers: new[]
            {
              View.TapGestureRecognizer(
                onTap: (_variadic) =>
                {
                  // The tap does nothing while the ref holds no realized InputFieldControl.
                  if (inputViewRef.TryValue?.Value is InputFieldControl inputField)
                  {
                    inputField.Focus();
                  }
                })
            }).Column(index))
          .ToList();

        // One Auto column per cell lets each column size to its label's content.
        var columnDefinitions = Enumerable.Range(0, digitsAmount)
          .Select(_ => Dimension.Auto)
          .ToList();

        var rowDefinitions =
          new[] { Dimension.Auto }
          .ToList();

        return View.Grid(
          backgroundColor: Colors.white,
          horizontalOptions: global::Xamarin.Forms.LayoutOptions.Fill,
          margin: new global::Xamarin.Forms.Thickness(8, 16, 8, 0),
          columnDefinitions: columnDefinitions,
          rowDefinitions: rowDefinitions,
          verticalOptions: global::Xamarin.Forms.LayoutOptions.Fill,
          children: cells
        );
      }
    }
  }
}
