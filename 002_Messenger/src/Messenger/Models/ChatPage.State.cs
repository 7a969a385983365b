/*
 * Models the chat input panel as a two-case value, Normal (tag 0) or Edit (tag 1), with no data
 * beyond its tag. The static properties hand out stored instances, and the Is properties test the
 * tag. Equality, hashing and ordering all reduce to comparing the integer tag, so the four are
 * consistent: equal values share a hash and compare as zero. Text output goes through FSharp.Core
 * structured formatting rather than hand-written strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;


namespace Messenger.Models.ChatPage.State{
  
      public sealed partial class InputPanelState : IEquatable<InputPanelState>, IStructuralEquatable, IComparable<InputPanelState>, IComparable, IStructuralComparable
      {
        [DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static InputPanelState Normal
        {
          // The UnionCase mapping index here matches the tag IsNormal checks for.
          [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
          get
          {
            return InputPanelState._unique_Normal;
          }
        }

        [DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsNormal
        {
          [DebuggerNonUserCode]
          get
          {
            return this.Tag == 0;
          }
        }
        
        [DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static InputPanelState Edit
        {
          // Case index 1 lines up with the tag tested by IsEdit and with Edit sorting after
          // Normal.
          [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
          get
          {
            return InputPanelState._unique_Edit;
          }
        }
        
        [DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsEdit
        {
          [DebuggerNonUserCode]
          get
          {
            return this.Tag == 1;
          }
        }
        
        [DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag
        {
          [DebuggerNonUserCode]
          get
          {
            return this._tag;
          }
        }
        
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
          // The debugger display uses the same structured "%A" formatter as ToString, with extra
          // flags applied to the format.
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InputPanelState, string>>(new PrintfFormat<FSharpFunc<InputPanelState, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
          // Prints the value with the "%+A" structured format, so the output follows FSharp.Core's
          // case formatting.
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InputPanelState, string>>(new PrintfFormat<FSharpFunc<InputPanelState, string>, Unit, string, string, InputPanelState>("%+A")).Invoke(this);
        }


        /// <summary>
        /// Ordering follows the tag, so Normal sorts before Edit: Normal.CompareTo(Edit) gives 0 -
        /// 1 = -1. A null argument sorts before any instance, so the result is 1.
        /// </summary>
        public int CompareTo(InputPanelState obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              int tag = this._tag;
              int tag2 = obj._tag;
              if (tag == tag2)
              {
                return 0;
              }
              // Tags are only 0 or 1, so the subtraction cannot overflow and yields -1 or 1.
              return tag - tag2;
            }
            else
            {
              return 1;
            }
          }
          else
          {
            if (obj != null)
            {
              return -1;
            }
            return 0;
          }
        }

        public int CompareTo(object obj)
        {
          // The cast means a non-null argument of another type throws InvalidCastException instead
          // of returning a result.
          return this.CompareTo((InputPanelState)obj);
        }


        /// <summary>
        /// The supplied comparer is not consulted; the result matches the typed CompareTo.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          InputPanelState other = (InputPanelState)obj;
          if (this != null)
          {
            if ((InputPanelState)obj != null)
            {
              int tag = this._tag;
              int tag2 = other._tag;
              if (tag == tag2)
              {
                return 0;
              }
              return tag - tag2;
            }
            else
            {
              return 1;
            }
          }
          else
          {
            if ((InputPanelState)obj != null)
            {
              return -1;
            }
            return 0;
          }
        }

        public int GetHashCode(IEqualityComparer comp)
        {
          if (this != null)
          {
            // The hash is the tag itself, so Normal hashes to 0 and Edit to 1, consistent with
            // tag-based Equals.
            return this._tag;
          }
          return 0;
        }


        public sealed override int GetHashCode()
        {
          return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }


        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this != null)
          {
            // Objects of any other type fail the as-cast and compare unequal.
            InputPanelState other = obj as InputPanelState;
            if (other != null)
            {
              int tag = this._tag;
              int tag2 = other._tag;
              return tag == tag2;
            }
            return false;
          }
          return obj == null;
        }

        public bool Equals(InputPanelState obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              int tag = this._tag;
              int tag2 = obj._tag;
              return tag == tag2;
            }
            return false;
          }
          return obj == null;
        }


        public sealed override bool Equals(object obj)
        {
          // A non-InputPanelState argument becomes null here, so the typed overload returns false.
          return this.Equals(obj as InputPanelState);
        }
      }
}
