/*
 * Stores one camera preset and pushes it into a SmoothFollow, replacing that component's preset of
 * the same name. The context-menu command captures the scene's live SmoothFollow data as a copy.
 */
using UnityEngine;

public class OverrideLanvozaCamera : MonoBehaviour {

    public string cameraName;
    public SmoothFollowData cameraData;
    /// <summary>
    /// 强行覆盖相机的数据，到时候场景带过去了才会使用
    /// </summary>
    /// <param name="nowCamera">当前相机组件</param>
    public void OverrideTargetData(SmoothFollow nowCamera)
    {
        nowCamera.OverrideCamera(cameraData);
    }
    /// <summary>
    /// 更新当前的数据
    /// </summary>
    [ContextMenu( "获取当前的摄像机信息" )] 
    public void ReadNowCameraData()
    {
        SmoothFollow sf =(SmoothFollow)FindObjectOfType(typeof(SmoothFollow));
        cameraName = sf.nowFollowData.name;
        cameraData = sf .nowFollowData.Copy();
        
    }
}
