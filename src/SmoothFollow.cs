/*
 * Moves a camera rig after a target using named presets. SmoothFollowData holds one preset, and
 * SmoothFollow keeps a list of them plus a live copy in nowFollowData, made by GetCameraValue so
 * per-frame drift never alters the list. UpdateCamera runs from Update, LateUpdate or FixedUpdate
 * according to updateType. It eases a wanted rotation toward the target's rotation plus
 * angleOffset, eases the child AnchorPoint back by distance, and places the rig at the target.
 * Update also estimates the target's velocity, which feeds the jump tilt.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
/// <summary>
/// 用于相机种类信息存储的类
/// </summary>
[System.Serializable]
public class SmoothFollowData
{
    /// <summary>
    /// 相机的类型(第三人称还是俯视)
    /// </summary>
    public CameraMotionType motionType;

    public SmoothFollowData()
    {
    }
    /// <summary>
    /// 这个相机的名称
    /// </summary>
    public string name = "Camera";
    /// <summary>
    /// 距离目标的距离
    /// </summary>
    public float distance = 10;
    /// <summary>
    /// 机位到对象距离的变化速度
    /// </summary>
    public float distanceDamping = 5;
    /// <summary>
    /// 机位在各轴的变化速度
    /// </summary>
    public Vector3 rotationVec3Damping = Vector3.one;
    /// <summary>
    /// 一体的旋转速度(三轴一起转所需要的速度)
    /// </summary>
    public float singleRotationDamping = 1;
    /// <summary>
    /// 是否开启位置偏移
    /// </summary>
    public bool usePositionDamping;
    /// <summary>
    /// 位置偏移距离
    /// </summary>
    public Vector3 positionDamping = Vector3.zero;
    /// <summary>
    /// 相机突然向上或者向下的幅度
    /// </summary>
    public float jumpRotateValue = 1;
    /// <summary>
    /// 相机跳动时最高偏移角度
    /// </summary>
    public float jumpMaxAngle = 20;
    /// <summary>
    /// 照相机跳动最低偏移角度
    /// </summary>
    public float jumpMinAngle = -20;
    /// <summary>
    /// 相机距离的缩放
    /// </summary>
    public float distanceScale = 1;
    /// <summary>
    /// 相机旋转角度偏移
    /// </summary>
    public Vector3 angleOffset = Vector3.zero;
    /// <summary>
    /// 相机位置偏移
    /// </summary>
    public Vector3 positionOffset = Vector3.zero;
    /// <summary>
    /// 是否开启检测相机现实遮挡物体机型
    /// </summary>
    public bool isDetectWall;
    /// <summary>
    /// 遮挡的层级
    /// </summary>
    public LayerMask cullLayer;

    /// <summary>
    /// 是否启动跳动时的偏移
    /// </summary>
    public bool useJumpRoateEffect;

    /// <summary>
    /// 是否开启震动
    /// </summary>
    public bool useShake;
    /// <summary>
    /// 是否开启自动旋转镜头
    /// </summary>
    public bool useLineRotate;
    /// <summary>
    /// 自动旋转的速度
    /// </summary>
    public Vector3 rotateSpeed;
    /// <summary>
    /// 是否开启自动移动镜头
    /// </summary>
    public bool useLineMove;
    /// <summary>
    /// 自动镜头的移动速度
    /// </summary>
    public Vector3 lineMoveSpeed;

    /// <summary>
    /// 是否开启360无缝旋转效果
    /// </summary>
    public bool useRotate;
    /// <summary>
    /// 开启360旋转的距离
    /// </summary>
    public int rotateDiatance = 60;

    /// <summary>
    /// 是否空开360旋转视角的情况下，有其他视角的目标
    /// </summary>
    public bool useOtherTarget;

    /// <summary>
    /// 是否是进入选择hero列表时第一次展示的摄像机
    /// </summary>
    public bool isFristCamera;

    /// <summary>
    /// Applied to Camera.main when the preset is selected, and reapplied on every update for
    /// presets flagged isFristCamera.
    /// </summary>
    public int fieldOfView = 60;

    /// <summary>
    /// 复制一个数据
    /// </summary>
    /// <returns></returns>
    public SmoothFollowData Copy()
    {
        // Copies every field one by one. The Vector3 and LayerMask members are structs, so the
        // copy shares no mutable state with the original. A field added to the class keeps its
        // default value in copies unless it is also added here.
        return new SmoothFollowData() { name = this.name,motionType = this.motionType,distance = this.distance,distanceDamping = this.distanceDamping,rotationVec3Damping = this.rotationVec3Damping,singleRotationDamping = this.singleRotationDamping,usePositionDamping = this.usePositionDamping,positionDamping = this.positionDamping,distanceScale = this.distanceScale,angleOffset = this.angleOffset,positionOffset = this.positionOffset,isDetectWall = this.isDetectWall,cullLayer = this.cullLayer,useJumpRoateEffect = this.useJumpRoateEffect,jumpRotateValue = this.jumpRotateValue,jumpMaxAngle = this.jumpMaxAngle,jumpMinAngle=this.jumpMinAngle,useShake= this.useShake,useLineRotate = this.useLineRotate,rotateSpeed=this.rotateSpeed,useLineMove = this.useLineMove,lineMoveSpeed = this.lineMoveSpeed,useRotate = this.useRotate,rotateDiatance = this.rotateDiatance,useOtherTarget=this.useOtherTarget ,isFristCamera = this.isFristCamera,fieldOfView = this.fieldOfView};
     
    }
}
/// <summary>
/// 摄像机追踪脚本
/// </summary>
public class SmoothFollow : MonoBehaviour
{
    /// <summary>
    /// 摄像机做了UI跳转view那边的挂钩方法
    /// </summary>
    public delegate void SmoothFollowEvent(Transform starget, SmoothFollowData nowsfdata);
    /// <summary>
    /// 摄像机的更新类型
    /// </summary>
    public SmoothFollowUpdateType updateType;
    /// <summary>
    /// 目标对象
    /// </summary>
    public Transform target;
    /// <summary>
    /// 现在正在使用的摄像机数据
    /// </summary>
    public SmoothFollowData nowFollowData;

    /// <summary>
    /// 切换目标之后挂钩的方法
    /// </summary>
    public SmoothFollowEvent OnChangeTarget;
    /// <summary>
    /// 切换摄像机之后挂钩的方法
    /// </summary>
    public SmoothFollowEvent OnChangeCamera;
    /// <summary>
    /// 目标的速度，应该在实时运算的
    /// </summary>
    public Vector3 targetSpeed = Vector3.zero;
    /// <summary>
    /// 摄像机穿墙的时候有个摄像机本身长度的缩小比例
    /// </summary>
    public Vector3 crossWallOffset = Vector3.zero;
    /// <summary>
    /// 摄像机的数据列表
    /// </summary>
    public List<SmoothFollowData> cameraList = new List<SmoothFollowData>();

    /// <summary>
    /// Set while a shake tween runs, so ShakeCamera cannot start a second one.
    /// </summary>
    private bool isShaking;
    private bool fixPosition = true;
    /// <summary>
    /// Smoothed rig rotation in Euler degrees, carried between frames.
    /// </summary>
    private Vector3 wantAngle;
    /// <summary>
    /// Smoothed local position for AnchorPoint, carried between frames.
    /// </summary>
    private Vector3 wantPosition;
    /// <summary>
    /// Holds the target's position from the previous Update, used for the velocity estimate.
    /// </summary>
    private Vector3 oldSpeed = Vector3.zero;

    /// <summary>
    /// Extra pitch added on x when the rig rotation is set, eased toward a tilt driven by the
    /// target's vertical speed.
    /// </summary>
    private float jumpangleOffset;
    /// <summary>
    /// Child named "AnchorPoint", pushed back from the rig. It is found during the first
    /// UpdateCamera call, and that call leaves it unmoved.
    /// </summary>
    private Transform AnchorPoint;
    /// <summary>
    /// 当前使用摄像机备份信息
    /// </summary>
    private SmoothFollowData sfdsave;
    /// <summary>
    /// 下一个使用到的目标对象
    /// </summary>
    private Transform nextTarget;
    /// <summary>
    /// 摄像机看去看视角的时候的偏移量(大于0是变大，小于0是变小)
    /// </summary>
    private float oldDistance;
    private float rayKeepTime;
    public void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {
        // Snaps to the inspector preset without easing, so the first frame is already in place.
        if (nowFollowData != null)
        {
            GetCameraValue(nowFollowData, false);
        }
    }
    /// <summary>
    /// 使用拉近的镜头看完了所有的英雄属性(减轻UI传参到摄像机类型的问题)
    /// </summary>
    /// <param name="ntarget"></param>
    public void FollowWithLarge(Transform ntarget)
    {

    }
    /// <summary>
    /// 使用拉远的镜头看完了所有的英雄属性(减轻UI传参到摄像机类型的问题)
    /// </summary>
    /// <param name="ntarget"></param>
    public void FollowWithSmall(Transform ntarget)
    {

    }
    /// <summary>
    /// 闯关结束后的看看者对手的摄像机
    /// </summary>
    /// <param name="other"></param>
    public void FollowOther(Transform other,float usetime =2,float speed =2)
    {
        // Works only when a target exists. The previous target is captured so the camera returns
        // to it after usetime seconds, unless it has been destroyed in the meantime.
        if(target)
        {
            Transform oldTarget = target;

            ChangeTargetNow(other);
            DOVirtual.DelayedCall(
                usetime,()=> {
                    if(oldTarget)
                    {
                        ChangeTargetNow(oldTarget);
                    }
                     oldTarget = null;
                });
        }
    }
    /// <summary>
    /// 游戏结束后的对视角的更换
    /// </summary>
    /// <param name="other"></param>
    public void GameOverFollow(Transform other)
    {

    }
    /// <summary>
    /// 切换成游戏结束的视角
    /// </summary>
    private void ChangeToGameOver()
    {
    }
    /// <summary>
    /// [废弃]游戏结束后对场景进程的挂钩
    /// </summary>
    private void FollowOver()
    {

    }
    /// <summary>
    /// 根据名称获取指定的相机数据，没找到就会返回null
    /// </summary> 
    /// <param name="getCameraName">相机名称</param>
    /// <returns></returns>
    public SmoothFollowData ReturnCamera(string getCameraName)
    {
        // Linear search that returns the first preset whose name matches exactly.
        for (int i = 0; i < cameraList.Count; i++)
        {
            if (cameraList[i].name == getCameraName)
            {
                return cameraList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 切换目标对象(摄像机骨骼动画最后一帧的时候切换目标对象，目前只有角色死亡的时候使用)
    /// </summary>
    /// <param name="newTarget"></param>
    public void ChangeTargetAtNext(Transform newTarget)
    {
        // Held until the next GetCameraValue call with a found preset, which then makes it the
        // target.
        nextTarget = newTarget;
    }
    /// <summary>
    /// 即时的切换目标对象
    /// </summary>
    /// <param name="newTarget"></param>
    public void ChangeTargetNow(Transform newTarget)
    {
        target = newTarget;

        if (OnChangeTarget != null)
        {
            // Listeners receive the live preset copy, not the list entry.
            OnChangeTarget(target, nowFollowData);
        }
    }
    /// <summary>
    /// 刷新摄像机数据(主要是让摄像机在UI界面可以动态的修改摄像机数据)
    /// </summary>
    /// <param name="getCameraName"></param>
    /// <param name="newData"></param>
    public void FreashCameraData(string getCameraName, SmoothFollowData newData)
    {
        // Every entry with that name is replaced by the same newData reference, not a copy, so
        // later edits to newData show in the list. The live nowFollowData stays unchanged until a
        // preset is selected again.
        for (int i = 0; i < cameraList.Count; i++)
        {
            if (cameraList[i].name == getCameraName)
            {
                cameraList[i] = newData;
            }
        }
    }
    /// <summary>
    /// 使用FADE渐变动画切换摄像机
    /// </summary>
    /// <param name="getCameraName"></param>
    /// <param name="ftime"></param>
    /// <param name="keeptime"></param>
    public void ChangeCameraByNameWithFade(string getCameraName, float ftime = 0.5f, float keeptime = 0)
    {
        // The preset is looked up now. If a fade is already running, DoFade ignores this call,
        // FadeChange2 is never sent, and sfdsave is simply overwritten.
        sfdsave = ReturnCamera(getCameraName);
        // FadeEffect sends "FadeChange2" by name once its overlay has faded back to clear, so that
        // private method must keep this exact name.
        FadeEffect.DoFade(ftime, gameObject, "FadeChange2", keeptime);
    }
    /// <summary>
    /// 强行通过数据覆盖摄像机数据(实现英雄的数据信息传递到摄像机本体)
    /// </summary>
    /// <param name="cdata"></param>
    public void OverrideCamera(SmoothFollowData cdata)
    {
        for (int i = 0; i < cameraList.Count; i++)
        {
            // Only the first preset with this name is replaced; if none matches, the call does
            // nothing.
            if (cameraList[i].name == cdata.name)
            {
                cameraList[i] = cdata.Copy();
                // If the live preset has the same name, the live data becomes a copy of the new
                // entry, so the automatic drift in UpdateCamera never changes the stored preset.
                if (nowFollowData.name == cameraList[i].name)
                {
                    nowFollowData = cameraList[i].Copy();
                }
                return;
            }
        }
   
    }

    private void FadeChange()
    {
    }
    private void FadeChange2()
    {
        // Applies the preset chosen in ChangeCameraByNameWithFade without easing.
        GetCameraValue(sfdsave, false);
    }
    /// <summary>
    /// 根据名称切换摄像机类型
    /// </summary>
    /// <param name="getCameraName"></param>
    /// <param name="smooth"></param>
    public void ChangeCameraByName(string getCameraName, bool smooth = true)
    {
        SmoothFollowData a = ReturnCamera(getCameraName);
        // An unknown name yields null, which GetCameraValue only logs.
        GetCameraValue(a, smooth);
    }
    /// <summary>
    /// 通过数据获取摄像机数据
    /// </summary>
    /// <param name="data"></param>
    /// <param name="smooth">是否渐变</param>
    void GetCameraValue(SmoothFollowData data, bool smooth = true)
    {
        if (data != null)
        {
            // The live data is a copy because UpdateCamera changes angleOffset and positionOffset
            // on it when line rotate or line move is on.
            nowFollowData = data.Copy();
            oldDistance = nowFollowData.distance;
            if (!smooth)
            {
                // Snapping calls place the camera directly instead of easing it. Repeating them
                // matters when AnchorPoint is not cached yet, because the call that finds it does
                // not move it. With no target, these calls return at once.
                UpdateCamera(true);
                UpdateCamera(true);
                UpdateCamera(true);
                // Reseeds the eased values from the snapped pose, so later smooth updates continue
                // from here instead of easing from the old preset.
                wantAngle = transform.eulerAngles;
                wantPosition = transform.FindChild("AnchorPoint").transform.localPosition;
            }

            // A target queued by ChangeTargetAtNext is applied after the snap, so the snap still
            // uses the old target.
            if (nextTarget != null)
            {
                target = nextTarget;
                nextTarget = null;
            }
            Camera.main.fieldOfView = data.fieldOfView;
            if (OnChangeCamera != null)
            {
                OnChangeCamera(target, nowFollowData);
            }
        }
        else
        {
            Debug.Log("没有这个名字的摄像头.");
        }
    }

    /// <summary>
    /// 摄像机震动特效
    /// </summary>
    /// <param name="strength"></param>
    public void ShakeCamera(float duration, float strength = 1, int vibrato = 10, float randmness = 90, bool snapping = false)
    {
        // Needs a preset with useShake and no shake in progress. AnchorPoint must already have
        // been found by an earlier UpdateCamera call.
        if (!isShaking && nowFollowData.useShake)
        {
            AnchorPoint.GetComponentInChildren<Camera>().transform.DOShakePosition(duration, strength, vibrato, randmness, snapping).OnComplete(ShakeOver);
            isShaking = true;
            Debug.Log("Shake");
        }
    }
    /// <summary>
    /// 摄像机震动特效结束
    /// </summary>
    private void ShakeOver()
    {
        // Puts the camera under AnchorPoint back at the anchor's origin after shaking.
        AnchorPoint.GetComponentInChildren<Camera>().transform.localPosition = Vector3.zero;
        isShaking = false;
    }
    /// <summary>
    /// 摄像机的更新运动
    /// </summary>
    /// <param name="ignoreTimedeltaTime"></param>
    public void UpdateCamera(bool ignoreTimedeltaTime = false)
    {
        // Without a target nothing moves, and the AnchorPoint lookup does not happen either.
        if (!target)
        {
            return;
        }
        if (nowFollowData.motionType == CameraMotionType.ThirdPersonMode)
        {

            // Each axis works the same way. A nonzero damping eases toward the target's angle plus
            // offset at a rate of damping times deltaTime, so y damping 2 at 0.02 s closes 4% of
            // the gap per frame along the shortest arc. A zero damping ignores the target on that
            // axis and eases toward the offset alone at a fixed rate of 3.
            if (nowFollowData.rotationVec3Damping.x != 0)
            {
                wantAngle.x = Mathf.LerpAngle(wantAngle.x, target.eulerAngles.x + nowFollowData.angleOffset.x, nowFollowData.rotationVec3Damping.x * Time.deltaTime);
            }
            else
            {
                wantAngle.x = Mathf.LerpAngle(wantAngle.x, nowFollowData.angleOffset.x, 3 * Time.deltaTime);
            }

            if (nowFollowData.rotationVec3Damping.y != 0)
            {
                wantAngle.y = Mathf.LerpAngle(wantAngle.y, target.eulerAngles.y + nowFollowData.angleOffset.y, nowFollowData.rotationVec3Damping.y * Time.deltaTime);
            }
            else
            {
                wantAngle.y = Mathf.LerpAngle(wantAngle.y, nowFollowData.angleOffset.y, 3 * Time.deltaTime);
            }

            if (nowFollowData.rotationVec3Damping.z != 0)
            {
                wantAngle.z = Mathf.LerpAngle(wantAngle.z, target.eulerAngles.z + nowFollowData.angleOffset.z, nowFollowData.rotationVec3Damping.z * Time.deltaTime);
            }
            else
            {
                wantAngle.z = Mathf.LerpAngle(wantAngle.z, nowFollowData.angleOffset.z, 3 * Time.deltaTime);
            }
        }

        if (nowFollowData.useJumpRoateEffect)
        {
            // Tilt follows vertical speed scaled by jumpRotateValue, then clamped. With the
            // default of 1 and limits of -20 to 20, a rise of 30 units per second gives 20
            // degrees, reached gradually at rate 5.
            jumpangleOffset = Mathf.Lerp(jumpangleOffset, Mathf.Clamp(nowFollowData.jumpRotateValue * targetSpeed.y, nowFollowData.jumpMinAngle, nowFollowData.jumpMaxAngle), 5 * Time.deltaTime);
        }
        else
        {
            // With the effect off, any remaining tilt eases back to zero.
            jumpangleOffset = Mathf.Lerp(jumpangleOffset, 0, 5 * Time.deltaTime);
        }
        if (nowFollowData.motionType == CameraMotionType.AxleSingleLerpMode)
        {
            // This mode eases the whole rotation at once through quaternions at
            // singleRotationDamping. It aims at the target rotation with angleOffset applied in
            // the target's own frame.
            wantAngle = Quaternion.Lerp(Quaternion.Euler(wantAngle), Quaternion.Euler(target.eulerAngles) * Quaternion.Euler(nowFollowData.angleOffset), nowFollowData.singleRotationDamping * Time.deltaTime).eulerAngles;
        }
        // The anchor sits distance units back on local z, plus positionOffset. Distance 10 with
        // offset (0, 2, 0) aims at (0, 2, -10).
        wantPosition = Vector3.Lerp(wantPosition, new Vector3(0, 0, -nowFollowData.distance) + nowFollowData.positionOffset, nowFollowData.distanceDamping * Time.deltaTime);
        if (AnchorPoint)
        {
            if (ignoreTimedeltaTime)
            {
                // When snapping, the anchor goes straight to the goal instead of the eased value.
                AnchorPoint.localPosition = new Vector3(0, 0, -nowFollowData.distance) + nowFollowData.positionOffset;
            }
            else
            {
                AnchorPoint.localPosition = wantPosition;
            }
        }
        else
        {
            // This call only looks the anchor up; the anchor is first positioned on the next call.
            AnchorPoint = transform.FindChild("AnchorPoint").transform;
        }
        if (nowFollowData.useLineRotate && !ignoreTimedeltaTime)
        {
            // Constant drift per second is applied to the live copy. It is skipped while snapping,
            // so the snapping calls add no drift.
            nowFollowData.angleOffset.x += nowFollowData.rotateSpeed.x * Time.deltaTime;
            nowFollowData.angleOffset.y += nowFollowData.rotateSpeed.y * Time.deltaTime;
            nowFollowData.angleOffset.z += nowFollowData.rotateSpeed.z * Time.deltaTime;
        }
        if (nowFollowData.useLineMove && !ignoreTimedeltaTime)
        {
            nowFollowData.positionOffset.x += nowFollowData.lineMoveSpeed.x * Time.deltaTime;
            nowFollowData.positionOffset.y += nowFollowData.lineMoveSpeed.y * Time.deltaTime;
            nowFollowData.positionOffset.z += nowFollowData.lineMoveSpeed.z * Time.deltaTime;
        }
        if (ignoreTimedeltaTime)
        {
            // Snap pose: the target's rotation plus angleOffset with no easing or jump tilt, and
            // the rig placed exactly on the target.
            transform.rotation = Quaternion.Euler(target.eulerAngles + nowFollowData.angleOffset);
            transform.position = target.position;
        }
        else
        {
            // The jump tilt is added to pitch only.
            transform.rotation = Quaternion.Euler(wantAngle + new Vector3(jumpangleOffset, 0, 0));

            FixPosition(target.position);
        }
        if (nowFollowData.isFristCamera)
        {
            if (Camera.main.fieldOfView != nowFollowData.fieldOfView)
            {
                Camera.main.fieldOfView = nowFollowData.fieldOfView;

            }
        }
        if (nowFollowData.isDetectWall)
        {
        }
    }
    /// <summary>
    /// 调整渐变的时候的位置
    /// </summary>
    /// <param name="position"></param>
    private void FixPosition(Vector3 position)
    {
        if (nowFollowData.usePositionDamping)
        {
            // The rig's current position in the target's local space. Each axis is then pulled
            // toward zero, which means onto the target.
            Vector3 localpoint = target.InverseTransformPoint(transform.position);

            // Zero damping locks that axis to the target; otherwise the axis lags. For example, 1
            // unit off with damping 5 at 0.02 s becomes 0.9.
            if (nowFollowData.positionDamping.x == 0)
            {
                localpoint.x = 0;
            }
            else
            {
                localpoint.x = Mathf.Lerp(localpoint.x, 0, nowFollowData.positionDamping.x * Time.deltaTime);
            }

            if (nowFollowData.positionDamping.y == 0)
            {
                localpoint.y = 0;
            }
            else
            {
                localpoint.y = Mathf.Lerp(localpoint.y, 0, nowFollowData.positionDamping.y * Time.deltaTime);
            }

            if (nowFollowData.positionDamping.z == 0)
            {
                localpoint.z = 0;
            }
            else
            {
                localpoint.z = Mathf.Lerp(localpoint.z, 0, nowFollowData.positionDamping.z * Time.deltaTime);
            }
            // Converting back to world space leaves the rig trailing the target on the damped
            // axes.
            transform.position = target.TransformPoint(localpoint);
        }
        else
        {
            // Without position damping, the rig sits exactly on the target.
            transform.position = position;
        }
    }


    void LateUpdate()
    {
        // updateType picks which one of Update, LateUpdate and FixedUpdate moves the camera.
        if (updateType == SmoothFollowUpdateType.LateUpdate)
        {
            UpdateCamera(false);
        }
        if (nowFollowData.useRotate)
        {
        }

    }
    void Update()
    {
        if (!target)
        {
            return;
        }
        if (updateType == SmoothFollowUpdateType.Update)
        {
            UpdateCamera(false);
        }


        // Skipped when deltaTime is zero, as happens at zero time scale, which avoids dividing by
        // zero. The previous speed is kept.
        if (Time.deltaTime != 0)
        {
            // In Update mode this runs after UpdateCamera, so the jump tilt uses the previous
            // frame's estimate. On the first frame the stored position is zero, so the estimate is
            // the whole position divided by deltaTime; the clamp in UpdateCamera bounds the
            // resulting tilt.
            targetSpeed = (target.position - oldSpeed) / Time.deltaTime;
        }
        oldSpeed = target.position;
    }

    void FixedUpdate()
    {
        if (updateType == SmoothFollowUpdateType.FixedUpdate)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the easing rates stay
            // per second.
            UpdateCamera(false);
        }

    }
}
