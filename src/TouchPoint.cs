using UnityEngine;

/// <summary>
/// A hotspot rectangle in the 600 x 1024 reference space, y up: from startPoint to endPoint.
/// </summary>
public class TouchPoint
{
    public Vector3 startPoint;
    public Vector3 endPoint;

    public TouchPoint(float startX, float startY, float endX, float endY)
    {
        startPoint = new Vector3(startX, startY, 0f);
        endPoint = new Vector3(endX, endY, 0f);
    }
}
