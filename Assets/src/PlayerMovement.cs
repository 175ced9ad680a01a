using UnityEngine;

/// <summary>
/// The player's figure on a bonus floor: it walks forward while running and walking are on, and falls to the floor under
/// gravity; _controller is the body that turns.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
    public Transform _controller;
    public float speed = 1f;
    private bool running = true, inputWalking = true, gravity = true;

    private void Update()
    {
        Vector3 position = transform.position;
        if (running && inputWalking)
            position += _controller.rotation * Vector3.forward * speed * Time.deltaTime;
        if (gravity)
            position.y = Mathf.Max(0f, position.y - 9.81f * Time.deltaTime);
        transform.position = position;
    }

    public void StopMovingImmediatly()
    {
        running = false;
        inputWalking = false;
    }

    public void StopRunning()
    {
        running = false;
    }

    public void StopInputWalking()
    {
        inputWalking = false;
    }

    public void ResumeRunning()
    {
        running = true;
        inputWalking = true;
    }

    public void UseGravity(bool use)
    {
        gravity = use;
    }
}
