/*
 * Declares the app's shared event channels and the message type for app mode changes. Every stream
 * property (ShareEvent.stream, AppEvents.stream, AppMessages.modeStream, PageMessageModule.stream)
 * forwards to one static field in StreamRegistry, so publishers and subscribers that use the same
 * property reach one shared EventStream instance. Message is a closed three-case union laid out in
 * the F# shape: ModeChanged and LockMode each carry an AppMode, and UnlockMode carries nothing.
 * Its equality, ordering and hashing all rank cases by Tag first and compare the carried AppMode
 * only within the same case.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using App.Layout;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Quotations;
using Xamarin.Forms;

namespace Messenger
{
  [RequireQualifiedAccess]
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class ShareEvent
  {
    /// <summary>
    /// Returns the same StreamRegistry instance on every read, so every caller shares one
    /// share-message stream rather than getting a new one.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static EventStream<ShareMessage> stream => StreamRegistry.ShareStream;
  }

  [RequireQualifiedAccess]
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class AppEvents
  {
    /// <summary>
    /// Forwards to the single AppStream field, so every reader of this property sees the same
    /// stream.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static EventStream<AppMessage> stream => StreamRegistry.AppStream;
  }

  [CompilationMapping(SourceConstructFlags.Module)]
  public static class AppMessages
  {
    /// <summary>
    /// Carries Message values; reads always return the one ModeStream instance held in
    /// StreamRegistry.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static EventStream<Message> modeStream => StreamRegistry.ModeStream;

    /// <summary>
    /// Only the three nested case classes can derive from Message, because its constructor is
    /// internal. Build ModeChanged and LockMode values with NewModeChanged and NewLockMode, and use
    /// the UnlockMode property for the third case.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class Message : IEquatable<Message>, IStructuralEquatable, IComparable<Message>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// One shared instance backs every UnlockMode value, because that case has no data to tell
      /// two values apart.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Message _unique_UnlockMode = new _UnlockMode();

      [DebuggerNonUserCode]
      internal Message()
      {
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      public static Message NewModeChanged(AppMode item) => new ModeChanged(item);

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsModeChanged
      {
        [DebuggerNonUserCode]
        get => this is ModeChanged;
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      public static Message NewLockMode(AppMode item) => new LockMode(item);

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsLockMode
      {
        [DebuggerNonUserCode]
        get => this is LockMode;
      }

      /// <summary>
      /// Returns the shared _unique_UnlockMode instance on every read, never a new object.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static Message UnlockMode
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        get => _unique_UnlockMode;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsUnlockMode
      {
        [DebuggerNonUserCode]
        get => this is _UnlockMode;
      }

      /// <summary>
      /// Checks for UnlockMode first, then LockMode, and otherwise returns 0, so the cases map to
      /// ModeChanged 0, LockMode 1 and UnlockMode 2.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag
      {
        [DebuggerNonUserCode]
        get => !(this is _UnlockMode) ? (!(this is LockMode) ? 0 : 1) : 2;
      }

      /// <summary>
      /// Feeds the DebuggerDisplay attributes; the "%+0.8A" format gives the debugger a shortened
      /// structural view of the value.
      /// </summary>
      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Message, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

      /// <summary>
      /// Prints the value with FSharp.Core's "%+A" structural format, which names the case and its
      /// AppMode.
      /// </summary>
      public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Message, string>, Unit, string, string, Message>("%+A")).Invoke(this);

      /// <summary>
      /// Orders messages by case rank first and compares the AppMode only when both values are the
      /// same case, using FSharp.Core's GenericComparer.
      /// </summary>
      public int CompareTo(Message obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int num1 = !(this is _UnlockMode) ? (!(this is LockMode) ? 0 : 1) : 2;
            int num2 = !(obj is _UnlockMode) ? (!(obj is LockMode) ? 0 : 1) : 2;
            // When the cases differ, the result is the difference in rank. For example,
            // ModeChanged compared with UnlockMode gives 0 - 2 = -2.
            if (num1 == num2)
            {
              switch (this)
              {
                case ModeChanged _:
                  ModeChanged modeChanged1 = (ModeChanged)this;
                  ModeChanged modeChanged2 = (ModeChanged)obj;
                  IComparer genericComparer1 = LanguagePrimitives.GenericComparer;
                  AppMode appMode1 = modeChanged1.item;
                  AppMode appMode2 = modeChanged2.item;
                  return appMode1.CompareTo((object)appMode2, genericComparer1);
                case LockMode _:
                  LockMode lockMode1 = (LockMode)this;
                  LockMode lockMode2 = (LockMode)obj;
                  IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
                  AppMode appMode3 = lockMode1.item;
                  AppMode appMode4 = lockMode2.item;
                  return appMode3.CompareTo((object)appMode4, genericComparer2);
                // Only UnlockMode reaches this branch, and its values carry no data, so two of
                // them always compare as equal.
                default:
                  return 0;
              }
            }
            else
              return num1 - num2;
          }
          else
            return 1;
        }
        else
          return obj == null ? 0 : -1;
      }

      /// <summary>
      /// Casts and delegates; an argument that is not a Message throws InvalidCastException, while
      /// null reaches the typed overload and yields 1.
      /// </summary>
      public int CompareTo(object obj) => CompareTo((Message)obj);

      /// <summary>
      /// Follows the same rank-then-item order as CompareTo(Message), but hands the caller's
      /// comparer to the AppMode comparison so structural comparers can reach nested data.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        Message message = (Message)obj;
        if (this != null)
        {
          if ((Message)obj != null)
          {
            int num1 = !(this is _UnlockMode) ? (!(this is LockMode) ? 0 : 1) : 2;
            int num2 = !(message is _UnlockMode) ? (!(message is LockMode) ? 0 : 1) : 2;
            if (num1 == num2)
            {
              switch (this)
              {
                case ModeChanged _:
                  ModeChanged modeChanged1 = (ModeChanged)this;
                  ModeChanged modeChanged2 = (ModeChanged)message;
                  AppMode appMode1 = modeChanged1.item;
                  AppMode appMode2 = modeChanged2.item;
                  return appMode1.CompareTo((object)appMode2, comp);
                case LockMode _:
                  LockMode lockMode1 = (LockMode)this;
                  LockMode lockMode2 = (LockMode)message;
                  AppMode appMode3 = lockMode1.item;
                  AppMode appMode4 = lockMode2.item;
                  return appMode3.CompareTo((object)appMode4, comp);
                default:
                  return 0;
              }
            }
            else
              return num1 - num2;
          }
          else
            return 1;
        }
        else
          return message == null ? 0 : -1;
      }

      /// <summary>
      /// Mixes the case rank with the AppMode hash for the two cases that carry data, and returns
      /// the bare rank, 2, for UnlockMode.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this == null)
          return 0;
        if (this is ModeChanged)
        {
          int num1 = 0;
          ModeChanged modeChanged = (ModeChanged)this;
          // Here the rank is 0, so both shifts are 0 and the result is the fixed constant plus the
          // item hash. Integer overflow wraps silently.
          return -1640531527 + (modeChanged.item.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
        }
        if (this is LockMode)
        {
          int num2 = 1;
          LockMode lockMode = (LockMode)this;
          // With rank 1, (1 << 6) + (1 >> 2) = 64 + 0, so a LockMode hashes 64 higher than a
          // ModeChanged carrying the same AppMode.
          return -1640531527 + (lockMode.item.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
        }
        Message message = this;
        return message is _UnlockMode ? 2 : (message is LockMode ? 1 : 0);
      }

      /// <summary>
      /// Uses FSharp.Core's GenericEqualityComparer for the item hash, while Equals(Message) calls
      /// AppMode's own Equals.
      /// </summary>
      public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

      /// <summary>
      /// Returns false for any argument that is not a Message, including null. For the same case it
      /// compares the AppMode with the caller's comparer.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          if (!(obj is Message message))
            return false;
          int num1 = !(this is _UnlockMode) ? (!(this is LockMode) ? 0 : 1) : 2;
          int num2 = !(message is _UnlockMode) ? (!(message is LockMode) ? 0 : 1) : 2;
          if (num1 == num2)
          {
            switch (this)
            {
              case ModeChanged _:
                ModeChanged modeChanged1 = (ModeChanged)this;
                ModeChanged modeChanged2 = (ModeChanged)message;
                AppMode appMode1 = modeChanged1.item;
                AppMode appMode2 = modeChanged2.item;
                return appMode1.Equals((object)appMode2, comp);
              case LockMode _:
                LockMode lockMode1 = (LockMode)this;
                LockMode lockMode2 = (LockMode)message;
                AppMode appMode3 = lockMode1.item;
                AppMode appMode4 = lockMode2.item;
                return appMode3.Equals((object)appMode4, comp);
              // Two UnlockMode values are always equal, whether or not they are the shared
              // singleton.
              default:
                return true;
            }
          }
          else
            return false;
        }
        else
          return obj == null;
      }

      /// <summary>
      /// Returns false for a null argument or for messages of different cases. Otherwise it
      /// compares items through AppMode's own Equals overload.
      /// </summary>
      public bool Equals(Message obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int num1 = !(this is _UnlockMode) ? (!(this is LockMode) ? 0 : 1) : 2;
            int num2 = !(obj is _UnlockMode) ? (!(obj is LockMode) ? 0 : 1) : 2;
            if (num1 == num2)
            {
              switch (this)
              {
                case ModeChanged _:
                  ModeChanged modeChanged1 = (ModeChanged)this;
                  ModeChanged modeChanged2 = (ModeChanged)obj;
                  return modeChanged1.item.Equals(modeChanged2.item);
                case LockMode _:
                  LockMode lockMode1 = (LockMode)this;
                  LockMode lockMode2 = (LockMode)obj;
                  return lockMode1.item.Equals(lockMode2.item);
                default:
                  return true;
              }
            }
            else
              return false;
          }
          else
            return false;
        }
        else
          return obj == null;
      }

      /// <summary>
      /// A null or non-Message argument fails the pattern and gives false without calling the typed
      /// overload.
      /// </summary>
      public override sealed bool Equals(object obj) => obj is Message message && Equals(message);

      /// <summary>
      /// Public case type whose constructor is internal, so code outside this assembly creates it
      /// only through NewModeChanged. The AppMode it holds is readonly and exposed only through
      /// Item.
      /// </summary>
      [Serializable]
      [DebuggerTypeProxy(typeof(ModeChangedProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class ModeChanged : Message
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AppMode item;

        [DebuggerNonUserCode]
        internal ModeChanged(AppMode item)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public AppMode Item
        {
          [DebuggerNonUserCode]
          get => item;
        }
      }

      /// <summary>
      /// Same shape as ModeChanged but ranked 1. Create it through NewLockMode.
      /// </summary>
      [Serializable]
      [DebuggerTypeProxy(typeof(LockModeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class LockMode : Message
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AppMode item;

        [DebuggerNonUserCode]
        internal LockMode(AppMode item)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public AppMode Item
        {
          [DebuggerNonUserCode]
          get => item;
        }
      }

      /// <summary>
      /// Internal marker case with no fields. Callers test for it with IsUnlockMode rather than by
      /// type.
      /// </summary>
      [Serializable]
      [DebuggerTypeProxy(typeof(UnlockModeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      internal class _UnlockMode : Message
      {
        [DebuggerNonUserCode]
        internal _UnlockMode()
        {
        }
      }

      /// <summary>
      /// Lets the debugger show a ModeChanged value as a single Item property; the raw field is
      /// hidden by DebuggerBrowsable.
      /// </summary>
      [SpecialName]
      internal class ModeChangedProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ModeChanged _obj;

        [DebuggerNonUserCode]
        public ModeChangedProxy(ModeChanged obj) => this._obj = obj;

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public AppMode Item
        {
          [DebuggerNonUserCode]
          get => this._obj.item;
        }
      }

      [SpecialName]
      internal class LockModeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LockMode _obj;

        [DebuggerNonUserCode]
        public LockModeProxy(LockMode obj) => this._obj = obj;

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public AppMode Item
        {
          [DebuggerNonUserCode]
          get => this._obj.item;
        }
      }

      [SpecialName]
      internal class UnlockModeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal _UnlockMode _obj;

        [DebuggerNonUserCode]
        public UnlockModeProxy(_UnlockMode obj) => this._obj = obj;
      }
    }
  }

  [RequireQualifiedAccess]
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class PageMessageModule
  {
    /// <summary>
    /// Reads always return the shared PageStream instance.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static EventStream<PageMessage> stream => StreamRegistry.PageStream;
  }
}

namespace App.Layout
{
  /// <summary>
  /// Holds the single instance of each stream. The static readonly fields are set once, when the
  /// type is first initialised, and the public stream properties above only read them.
  /// </summary>
  internal static class StreamRegistry
  {
    /// <summary>
    /// Each stream is built with a null constructor argument; every other stream field here is set
    /// up the same way.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly EventStream<Messenger.PageMessage> PageStream = new EventStream<Messenger.PageMessage>(null);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly EventStream<Messenger.AppMessages.Message> ModeStream = new EventStream<Messenger.AppMessages.Message>(null);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly EventStream<Messenger.AppMessage> AppStream = new EventStream<Messenger.AppMessage>(null);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly EventStream<Messenger.ShareMessage> ShareStream = new EventStream<Messenger.ShareMessage>(null);
  }
}
