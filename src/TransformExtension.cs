/*
 * Extension methods that negate chosen axes of a Transform's world position or local scale.
 */
using UnityEngine;

public static class TransformExtension
{
    /// <summary>
    /// Each flag negates its axis, so x: true turns (3, 1, 0) into (-3, 1, 0); with no flags the
    /// position is reassigned unchanged.
    /// </summary>
    public static void PositionFlip(this Transform transform, bool x = false, bool y = false, bool z = false)
    {
        transform.position = new Vector3(x ? -transform.position.x : transform.position.x,
                                         y ? -transform.position.y : transform.position.y,
                                         z ? -transform.position.z : transform.position.z);
    }

    /// <summary>
    /// Negating a localScale axis mirrors the object and its children along that axis, so y: true
    /// turns (1, 2, 1) into (1, -2, 1).
    /// </summary>
    public static void ScaleFlip(this Transform transform, bool x = false, bool y = false, bool z = false)
    {
        transform.localScale = new Vector3(x ? -transform.localScale.x : transform.localScale.x,
                                           y ? -transform.localScale.y : transform.localScale.y,
                                           z ? -transform.localScale.z : transform.localScale.z);
    }
}
