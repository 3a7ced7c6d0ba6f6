/*
 * Moves this object each frame by a share of the follow camera's movement since the previous
 * frame, per axis, making a parallax layer.
 */
using UnityEngine;

public class BackgroundParallax : MonoBehaviour
{
    public float parallaxSpeedX = 0f;
    private float lastCameraPosX;

    private float lastCameraPosY;
    public float parallaxSpeedY = 0f;

    private float initPos;

    void Start()
    {
        lastCameraPosX = CameraFollowMain.Instance.transform.position.x;
        lastCameraPosY = CameraFollowMain.Instance.transform.position.y;
    }

    void Update()
    {
       float horizontalOffset = CameraFollowMain.Instance.transform.position.x - lastCameraPosX;
       float verticalOffset = CameraFollowMain.Instance.transform.position.y - lastCameraPosY;

       // A speed of 1 moves the layer with the camera and 0 leaves it fixed. With speed 0.5 and a
       // camera step of 2 units, the layer moves 1.
       transform.position += Vector3.right * (horizontalOffset * parallaxSpeedX);
       transform.position += Vector3.up * (verticalOffset * parallaxSpeedY);

       lastCameraPosX = CameraFollowMain.Instance.transform.position.x;
       lastCameraPosY = CameraFollowMain.Instance.transform.position.y;
    }

    private float getWidth()
    {
       return GetComponent<SpriteRenderer>().bounds.size.x;
    }
}
