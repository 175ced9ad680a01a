/*
 * Animates one object through a shrinking vertical bounce while it spins, and can hand gifts to
 * GameController when the motion starts. Fall is the entry point: it records the start position,
 * sets the state, and either runs the setup in bounce or takes a first step at once. Update then
 * calls falling once per frame until falling resets the state to NONE. The rotation held in rot is
 * still applied every frame after the bounce has stopped.
 */
using System.Collections.Generic;
using Assets.App.Scripts.Model;
using Enums;
using UnityEngine;

public class Bounce : MonoBehaviour
{
    private void Awake()
    {
        this.notify = (this.type.name != null || this.types != null);
        this.time = UnityEngine.Random.Range(5.3f, 5.9f);
        this.step = BounceAnimation.NONE;
        this.cachedTransform = this.transform;
        this.rot = Vector3.zero;
    }

    private void Update()
    {
        Transform transform = this.cachedTransform;

        // Both states go on along the fall; the bounce itself (and its gift) happens once, in Fall.
        switch (this.step)
        {
            case BounceAnimation.FALLING:
                this.falling();
                break;
            case BounceAnimation.BOUNCE:
                this.falling();
                break;
        }

        // rot.y is a running total, so the rotation applied each frame grows as speedY keeps
        // adding to it.
        this.rot.y = this.rot.y + this.speedY * Time.deltaTime;
        transform.Rotate(this.rot, Space.World);
    }

    public void Fall(bool isFalling, float startTime = 0f, bool notify = true)
    {
        this.notify = notify;
        this.step = (isFalling ? BounceAnimation.FALLING : BounceAnimation.BOUNCE);
        this.originalPosition = this.cachedTransform.position;
        if (isFalling)
        {
            this.bounce(startTime);
            return;
        }
        this.falling();
    }

    private void bounce(float startTime)
    {
        this.ampl = 1f + 0.5f * this.h;
        this.speedX = UnityEngine.Random.Range(-15f, 15f);
        this.speedY = UnityEngine.Random.Range(-360f, 360f);
        this.speedZ = UnityEngine.Random.Range(-30f, 30f);
        // Example: startTime 1 gives h = 0.3, so counting from zero the motion stops on the ninth
        // step, the first where count * h exceeds 2.5 (8 × 0.3 = 2.4, 9 × 0.3 = 2.7).
        this.h = 0.3f / startTime;
        if (this.notify)
        {
            switch (GameController.Instance.Level.state.fortuneType)
            {
                case 0:
                    GameController.Instance.AddGift(this.type);
                    break;
                case 1:
                    {
                        // list and types are the same object, so the reordering also shows through
                        // the field; fortune types other than 0 and 1 give no gift.
                        List<BlockInfo> list = this.types;
                        list.Shuffle<BlockInfo>();
                        GameController.Instance.AddGift(list);
                        break;
                    }
            }
        }
        // With a positive startTime the first step runs at once and count keeps its earlier value;
        // otherwise count starts again at zero.
        if (startTime > 0f)
        {
            this.falling();
            return;
        }
        this.count = 0;
    }

    private void falling()
    {
        this.count++;
        Transform transform = this.cachedTransform;
        // The blend factor is (count * deltaTime) squared, capped at 1: at 60 fps step 30 gives
        // 0.25, and from about one second on the position takes the target outright.
        float t = Mathf.Min(1f, Mathf.Pow(this.count * Time.deltaTime, 2f));
        Vector3 localPosition = transform.localPosition;
        // The target is cos(count * h) / count scaled by ampl, around half a unit below the start
        // height; count is at least 1 here, and dividing by it makes each swing smaller.
        localPosition.y = Mathf.Lerp(localPosition.y, Mathf.Cos(this.count * this.h) / this.count * this.ampl + this.originalPosition.y - 0.5f, t);
        transform.localPosition = localPosition;
        transform.Rotate(Vector3.right * this.speedX * Time.deltaTime);
        if (this.count * this.h > 2.5f)
        {
            this.step = BounceAnimation.NONE;
            localPosition.y = this.originalPosition.y - 0.5f;
            transform.localPosition = localPosition;
        }
    }

    private bool notify;

    public Vector3 target;

    public float time;

    public BlockInfo type;

    public List<BlockInfo> types;

    private float ampl;

    private int count;

    private float h;

    private float speedX;

    private float speedY;

    private float speedZ;

    private Vector3 rot;

    private Vector3 originalPosition;

    private BounceAnimation step;

    private Transform cachedTransform;
}
