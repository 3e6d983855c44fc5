/*
 * Extension method that tells whether a reference is null, using ReferenceEquals.
 */
namespace ValsaNo.Practices.ObjectContracts {
    public static class ObjectExtensions {
        public static bool IsNull(this object me) {
            return object.ReferenceEquals(me, null);
        }
    }
}
