/*
 * Scrolls a tiling background left from its start position by the shared GLOBAL_TIME times
 * scrollSpeed, wrapped within one tile width.
 */
using UnityEngine;

public class ScrollingBackground : MonoBehaviour
{
    public static float GLOBAL_TIME;
    public float scrollSpeed;
    public float tileSizeX;

    Vector3 startPosition;
    Transform currTransform;

    void Start()
    {
        currTransform = GetComponent<Transform>();
        startPosition = currTransform.position;
    }

    private void LateUpdate()
    {
        if (HelloweenRunLevel.GLOBAL_SCROLLING)
        {
            // For example, time 5, speed 2 and tile 4 give Repeat(10, 4) = 2, so the background
            // sits 2 units left of its start.
            float newTimePosition = Mathf.Repeat(GLOBAL_TIME * scrollSpeed, tileSizeX);
            currTransform.position = startPosition + Vector3.left * newTimePosition;
        }
    }
}
