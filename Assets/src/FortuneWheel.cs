/*
 * Awake stores the scene's wheel as Instance and hides it. Show keeps the callback and sector
 * count and reveals the wheel, Spin turns it to a random sector and reports it, and Hide clears
 * the bonus flag.
 */
using System;
using UnityEngine;

/// <summary>
/// The wheel of fortune: shown with its sectors, spun to a random one.
/// </summary>
public class FortuneWheel : MonoBehaviour
{
    public static FortuneWheel Instance;
    public WheelPosition.PositionType positionType;
    public int sectors;
    private Action<int> spun;

    private void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void Show(Action<int> spun, WheelPosition.PositionType position, int sectors)
    {
        this.spun = spun;
        positionType = position;
        this.sectors = sectors;
        gameObject.SetActive(true);
    }

    public int Spin()
    {
        int sector = UnityEngine.Random.Range(0, sectors);
        // With 8 sectors, sector 3 turns the wheel to 135 degrees about z.
        transform.localEulerAngles = new Vector3(0f, 0f, 360f * sector / sectors);
        spun?.Invoke(sector);
        return sector;
    }

    public void Hide()
    {
        GameController.Instance.BonusShowOnTheScreen = false;
        gameObject.SetActive(false);
    }
}
