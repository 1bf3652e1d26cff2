/*
 * Changes one axis of a transform's local position or local rotation, keeping the other two, by
 * reading the whole vector, changing one component and writing it back.
 */
using UnityEngine;

public static class TransformExtensions
{
    public static void SetLocalY(this Transform transform, float y)
    {
        Vector3 p = transform.localPosition;
        p.y = y;
        transform.localPosition = p;
    }

    public static void SetEulerAngleZ(this Transform transform, float z)
    {
        Vector3 e = transform.localEulerAngles;
        e.z = z;
        transform.localEulerAngles = e;
    }
}
