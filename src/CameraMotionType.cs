/// <summary>
/// How SmoothFollow moves the camera.
/// </summary>
public enum CameraMotionType
{
    ThirdPersonMode,
    AxleSingleLerpMode
}
