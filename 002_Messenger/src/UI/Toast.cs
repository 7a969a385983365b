// UI.Toast: a short notice; the platform sets Current (the Android head shows it as a toast).
using Microsoft.FSharp.Core;

namespace UI
{
    public static class Toast
    {
        public enum TypeToast
        {
            Short = 0,
            Long = 1,
        }

        /// <summary>The platform's toast; None (null) until the head sets it.</summary>
        public static FSharpOption<FSharpFunc<string, FSharpFunc<TypeToast, Unit>>> Current = null;

        public static void showToast(string message, TypeToast typeToast)
        {
            if (Current != null)
                FSharpFunc<string, TypeToast>.InvokeFast(Current.Value, message, typeToast);
        }
    }
}
