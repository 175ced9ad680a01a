/*
 * Spins the object every frame at a separate rate for each axis, scaled by deltaTime so the
 * rotation is frame-rate independent.
 */
using UnityEngine;

public class RotateGoldBlock : MonoBehaviour
{
    [SerializeField] float speedX;
    [SerializeField] float speedY;
    [SerializeField] float speedZ;

    void Update()
    {
        transform.Rotate(speedX * Time.deltaTime, speedY * Time.deltaTime, speedZ * Time.deltaTime);
    }
}
