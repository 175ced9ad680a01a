/*
 * Schedules drone appearances on the inherited timer: the first comes 25 seconds after
 * StartFirstTime and later ones 140 seconds after StartNextTime. Show takes a pooled object,
 * places it at a random position with z fixed at -25 and activates it. A GameRoot coroutine then
 * waits that object's own delay before starting its movement.
 */
using System.Collections;
using UnityEngine;

public class DroneFeature : TimeFeature
{
    private static float FIRST_TIME_APPEAR = 25;
    private static float TIME_APPEAR = 140;

    public void StartFirstTime(Drone drone)
    {
        Cancel();
        RunAfterDelay(FIRST_TIME_APPEAR, () =>
        {
            Show(drone);
        });
    }

    public void StartNextTime(Drone drone)
    {
        Cancel();
        RunAfterDelay(TIME_APPEAR, () => 
        {
            Show(drone);
        });
    }

    private void Show(Drone drone)
    {
        // The `drone` argument only supplies the pool and the random position; the object that is
        // moved and started is `d`.
        GameObject obj = drone.pool.GetCubeFromPool();
        {
            Drone d = obj.GetComponent<Drone>();

            Vector3 pos = drone.GetRandomPosition();
            pos.z = -25;

            obj.transform.position = pos;

            obj.SetActive(true);
            GameRoot.Instance.StartCoroutine(Routine());
            IEnumerator Routine()
            {
                yield return new WaitForSeconds(d.delay);

                d.StartMove();
            }
        }
    }
}
