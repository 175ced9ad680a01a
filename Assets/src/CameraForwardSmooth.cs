/*
 * Orbits the camera around the world Y axis through the origin and keeps it pulled back along its
 * own forward direction by a distance that depends on its scale. Callers such as the touch handler
 * set state through Scale, TurnOffUserInputRotation, ChangeY and the mode toggles. LateUpdate
 * reads that state each frame. It applies auto spin, then a drag rotation or its decaying inertia,
 * then eases the distance and field of view. The pull-back is removed and reapplied every frame,
 * so it never stacks.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class CameraForwardSmooth : MonoBehaviour
{
    private Vector3 target;
    private float smoothTime;
    private float ySmoothTime;
    private float userInputSmoothTime;
    private Vector3 targetVelocity;

    /// <summary>
    /// Set in Awake to this object's Camera and shared by all instances, so the last one to wake
    /// holds it.
    /// </summary>
    public static Camera main;

    private const float defaultCameraDistance = 60;

    public bool IsRotation
    {
        get;
        set;
    }

    public bool isUserInputRotation
    {
        get;
        private set;
    }

    public bool isUserInputTranslation
    {
        get;
        private set;
    }

    public bool isUserInputScale
    {
        get;
        private set;
    }

    private float shake;
    /// <summary>
    /// The pull-back added on the previous LateUpdate, kept so the next frame can subtract it
    /// before adding the new one.
    /// </summary>
    private Vector3 cameraOffset;
    private Vector3 axis;
    private Vector3 smoothTarget;
    private float smoothFieldOfView;
    private float fieldOfViewVelocity;
    private bool isAfterUserIntertia;
    private float targetRotationY;

    private float smoothRotationX;
    private float smoothRotationY;
    private float smoothRotationYVelocity;

    /// <summary>
    /// The release speed stored by TurnOffUserInputRotation(float), which the non-manual coast
    /// branch decays.
    /// </summary>
    private float intertiaRotationDelta;
    private float targetCameraDistance;
    private float smoothCameraDistance;
    private float smoothCameraDistanceVelocity;
    private Vector2 targetMinBounds;
    private Vector2 targetMaxBounds;
    [NonSerialized] public bool autoRotate = false;
    [NonSerialized] public Vector3 localOffset, forward, offset;
    private bool isUserInput;
    private bool isUserInputY;
    private bool manual;

    private void Awake()
    {
        main = GetComponent<Camera>();
        target = transform.position;
        smoothTarget = transform.position;
        smoothRotationY = targetRotationY = transform.rotation.eulerAngles.y;
        smoothRotationX = 20;
        smoothFieldOfView = 60;
    }

    private void LateUpdate()
    {
        // Turns 20 * fixedDeltaTime degrees per frame. The bracketed time-scale factor here and
        // below always evaluates to 1, since 1 >= 1 holds.
        if (autoRotate)
            transform.RotateAround(Vector3.zero, new Vector3(0, 1f, 0),
                (1 >= 1 || Time.timeScale <= 0 ? 1 : 1 / Time.timeScale) * 20 * Time.fixedDeltaTime);

        isAfterUserIntertia = false;

        // Cleared each frame, so it reads true only in a frame where a drag sample actually
        // rotated the camera.
        isUserInputRotation = false;

        if (!manual)
        {
            if (Input.GetMouseButton(0) && IsRotation)
            {
                // Example: Mouse X 0.5 with fixedDeltaTime 0.02 gives 0.5 * 800 * 0.02 = 8, and
                // the Lerp with t 0.9 below keeps a tenth of that, 0.8 degrees this frame.
                smoothRotationYVelocity = Mathf.Clamp(Input.GetAxis("Mouse X"), -1, 1) * 800 *
                                          Time.fixedDeltaTime;
                smoothRotationYVelocity = Mathf.Lerp(smoothRotationYVelocity, 0,
                    0.9f * (1 >= 1 || Time.timeScale <= 0 ? 1 : 1 / Time.timeScale));

                transform.RotateAround(Vector3.zero, new Vector3(0, 1, 0), smoothRotationYVelocity);
                isUserInputRotation = true;
                isUserInput = true;
            }
            else if (isUserInput)
            {
                // Lerp from 0 with t equal to fixedDeltaTime squared scales the stored delta. A
                // delta of 200 at 0.02 gives 0.08, which is above 0.05, so the camera turns 6.4
                // degrees and the delta loses a tenth. A delta of 50 gives 0.02 and ends the coast
                // at once.
                float inertia = Mathf.Lerp(0,
                    intertiaRotationDelta * (1 >= 1 || Time.timeScale <= 0 ? 1 : 1 / Time.timeScale),
                    Mathf.Pow(Time.fixedDeltaTime, 2));
                if (Math.Abs(inertia) > 0.05f)
                {
                    transform.RotateAround(Vector3.zero, new Vector3(0, 1f, 0), inertia * 80);
                    intertiaRotationDelta = Mathf.Lerp(intertiaRotationDelta, 0, 0.1f);
                    isAfterUserIntertia = true;
                }
                else
                {
                    intertiaRotationDelta = 0;
                    isUserInput = false;
                }
            }
        }
        else
        {
            // isUserInput is set on the first held frame, so later held frames fall into the coast
            // branch below. A fresh drag sample is taken only after that coast fades under 0.005.
            if (Input.GetMouseButton(0) && IsRotation && !isUserInput)
            {
                smoothRotationYVelocity = Mathf.Clamp(Input.GetAxis("Mouse X"), -1, 1) * 400f *
                                          Time.fixedDeltaTime;
                smoothRotationYVelocity =
                    Mathf.Lerp(smoothRotationYVelocity, 0,
                        0.9f * (1 >= 1 || Time.timeScale <= 0 ? 1 : 1 / Time.timeScale));

                transform.RotateAround(Vector3.zero, new Vector3(0, 1, 0), smoothRotationYVelocity);
                isUserInputRotation = true;
                isUserInput = true;
            }
            else if (isUserInput)
            {
                // The velocity loses a tenth per frame until it drops under 0.005.
                smoothRotationYVelocity =
                    Mathf.Lerp(smoothRotationYVelocity, 0,
                        0.1f * (1 >= 1 || Time.timeScale <= 0 ? 1 : 1 / Time.timeScale));

                if (Math.Abs(smoothRotationYVelocity) > 0.005f)
                {
                    transform.RotateAround(Vector3.zero, new Vector3(0, 1f, 0), smoothRotationYVelocity);
                    
                    isAfterUserIntertia = true;
                }
                else
                {
                    smoothRotationYVelocity = 0;
                    isUserInput = false;
                }
            }
        }

        // Example: scale 2 gives a target distance of 100.
        targetCameraDistance = 200 / transform.localScale.x;

        smoothCameraDistance = Mathf.SmoothDamp(smoothCameraDistance, targetCameraDistance,
            ref smoothCameraDistanceVelocity, 0.15f,
            Mathf.Infinity, (1 >= 1 || Time.timeScale <= 0 ? 1 : 1 / Time.timeScale) * Time.fixedDeltaTime);

        main.fieldOfView = Mathf.Lerp(main.fieldOfView, GetTargetFieldOfView(), Time.fixedDeltaTime * 4f);

        // Removing last frame's offset leaves the bare orbit position, so the new offset replaces
        // the old one instead of adding to it.
        transform.position -= cameraOffset;

        // Once the distance settles at 200 / scale, the offset length is 200 / scale * 0.3 * scale
        // = 60 units behind the camera, whatever the scale. The scale only matters while the
        // damping is still catching up.
        cameraOffset = smoothCameraDistance * (1 >= 1 || Time.timeScale <= 0 ? 1 : 1 / Time.timeScale) *
                       -transform.forward *
                       0.3f * transform.localScale.x;

        transform.position += cameraOffset;
    }

    private float GetTargetFieldOfView()
    {
        // Scale 1 gives 120 and scale 2 gives 90. Scale 0.5 gives 180, which is clamped to 160.
        return Mathf.Clamp(60 + 60 / transform.localScale.x, 60, 160);
    }

    public void Hit()
    {
    }

    public void SetSmoothTime(float time)
    {
        smoothTime = time;
    }

    public void SetOuterWalls(float progress)
    {
    }

    public void Rotate(float delta)
    {
    }

    public void SetDefaultTargetRotation()
    {
    }

    internal void TurnOffUserInputRotation()
    {
        isUserInputRotation = false;
    }

    internal void TurnOffUserInputRotation(float delta)
    {
        isUserInputRotation = false;
        // The next coast in LateUpdate's non-manual branch reads this delta.
        intertiaRotationDelta = delta;
    }

    internal void Scale(float scale)
    {
        isUserInputScale = true;
        // Uniform scale, read by the next LateUpdate for both the distance and the field of view.
        transform.localScale = new Vector3(scale, scale, scale);
    }

    internal void TurnOffUserInputScale()
    {
        isUserInputScale = false;
    }

    internal void Translate(Vector2 translation)
    {
    }

    internal void TurnOffUserInputTranslation()
    {
        isUserInputTranslation = false;
    }

    internal void SetAxis(Vector3Int center, Vector3Int size)
    {
    }

    internal void SetTarget(Vector3 vector3)
    {
        target = vector3;
    }

    /// <summary>
    /// A vertical drag raises or lowers the target height; the tower scrolls by how far it is from the smoothed one.
    /// </summary>
    public void ChangeY(float offset)
    {
        if (isUserInputY)
            target.y += offset;
    }

    public void TurnUserInputY(bool enabled)
    {
        isUserInputY = enabled;
    }

    public float TargetYDelta()
    {
        // Within this class, smoothTarget changes only in Awake and SetY.
        return target.y - smoothTarget.y;
    }

    public void SetY(float y)
    {
        // Setting both values makes TargetYDelta return 0 right afterwards.
        target.y = smoothTarget.y = y;
    }

    public void TurnManualInput(bool enabled)
    {
        // True selects the single-impulse drag branch in LateUpdate.
        manual = enabled;
    }

    /// <summary>
    /// In scroll mode a drag does not turn the tower.
    /// </summary>
    public void SetScrollModeInput(bool enabled)
    {
        IsRotation = !enabled;
    }
}
