using UnityEngine;

public static class Utils
{
    public static void DrawBounds(Bounds bounds, float duration)
    {
        // Each corner is a choice of min or max on each axis; an edge joins two corners that differ on one axis.
        for (var corner = 0; corner < 8; corner++)
        {
            for (var axis = 1; axis < 8; axis <<= 1)
            {
                if ((corner & axis) == 0) Debug.DrawLine(Corner(bounds, corner), Corner(bounds, corner | axis), Color.red, duration);
            }
        }
    }

    private static Vector3 Corner(Bounds bounds, int corner)
    {
        return new Vector3((corner & 1) == 0 ? bounds.min.x : bounds.max.x,
            (corner & 2) == 0 ? bounds.min.y : bounds.max.y,
            (corner & 4) == 0 ? bounds.min.z : bounds.max.z);
    }

    public static Vector3 PlaceAtMouse()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Physics.Raycast(ray, out RaycastHit hit, float.PositiveInfinity, LayerMask.GetMask("Terrain"));
        return hit.point;
    }
}
