/*
 * Assigned tells whether a nullable struct holds a value, so null gives false and 0 gives true.
 */
namespace Dorlevel.Framework.Utils.Extensions
{
    public static class NullableExtensions
    {
        public static bool Assigned<T>(this T? value) where T : struct
        {
            return value.HasValue;
        }
    }
}
