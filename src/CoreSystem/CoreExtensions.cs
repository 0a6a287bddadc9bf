/*
 * Treats both a real null and a destroyed Unity object (equal to null through UnityEngine.Object's
 * == overload) as null.
 */
namespace CoreSystem
{
    /// <summary>
    /// コア:拡張メソッド
    /// </summary>
    public static class CoreExtensions
    {
        /// <summary>
        /// nullか、破棄されたUnityのオブジェクト
        /// </summary>
        public static bool IsNull(this object o)
        {
            return o == null || (o is UnityEngine.Object uo && uo == null);
        }
    }
}
