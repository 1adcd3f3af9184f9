/*
 * The attribute that Refit's source generator writes beside its generated clients. The clients in
 * Refit.Implementation.Generated.cs are kept as source, so the generator is off and this file
 * supplies the attribute they are marked with.
 */
namespace XamarinAppRefitInternalGenerated
{
    [global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Method | global::System.AttributeTargets.Property | global::System.AttributeTargets.Field | global::System.AttributeTargets.Event | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
    sealed class PreserveAttribute : global::System.Attribute
    {
    }
}
