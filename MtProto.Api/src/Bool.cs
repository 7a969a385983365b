// MtProto.Api: helpers on the schema Bool (kept here, not as a Core.Bool type, which would clash with
// Scheme.Common.Bool in every file importing both namespaces).
namespace MtProto.Api.Scheme.Common
{
    public abstract partial record Bool
    {
        public static bool toBoolean(Bool b) => b != null && b.IsBoolTrue;
        public static Bool fromBoolean(bool v) => v ? BoolTrue : BoolFalse;
    }
}
