using DG.Tweening;
using UnityEngine;

/// <summary>
/// The drone: the one GameRoot creates times the flights and keeps the pool of flying copies; a copy flies across the
/// tower, shows the income it brings and pays it when it leaves.
/// </summary>
public class Drone : MonoBehaviour
{
    [SerializeField] internal GameObject prefab;
    [SerializeField] internal float delay;
    [SerializeField] float income;
    [SerializeField] float flightTime;
    [SerializeField] Vector2 area;
    [SerializeField] DroneTextPoint textPoint;
    internal Pool pool;
    readonly DroneFeature feature = new DroneFeature();
    Drone owner;

    void Start()
    {
        owner = transform.parent.GetComponent<Drone>();
        if (owner != null)
            return;
        pool = new Pool(prefab, transform);
        pool.PrepopulateBlockPool(1);
        feature.StartFirstTime(this);
    }

    void Update()
    {
        if (owner == null)
            feature.Update();
    }

    /// <summary>
    /// A start at the left edge, at a random height of the area.
    /// </summary>
    public Vector3 GetRandomPosition() => new Vector3(-area.x, Random.Range(0f, area.y), 0f);

    public void StartMove()
    {
        DoubleMoneyFeature doubleMoney = GameRoot.Instance.doubleMoney;
        double value = income * (1 + GameController.Instance.GetBonus()) * (doubleMoney.Time > 0 ? doubleMoney.multiplier : 1);
        textPoint.Setup(value);
        textPoint.gameObject.SetActive(true);
        transform.DOMoveX(-transform.position.x, flightTime).SetEase(Ease.Linear).OnComplete(() =>
        {
            GameController.Instance.money += value;
            textPoint.gameObject.SetActive(false);
            gameObject.SetActive(false);
            owner.feature.StartNextTime(owner);
        });
    }
}
