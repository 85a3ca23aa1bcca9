/// <summary>
/// Which frame step moves SmoothFollow's camera.
/// </summary>
public enum SmoothFollowUpdateType
{
    Update,
    LateUpdate,
    FixedUpdate
}
