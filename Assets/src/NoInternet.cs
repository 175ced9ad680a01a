/*
 * Shows a cover with a warning and a spinning loader while the device reports no network, and
 * hides it once the network is back. Update polls reachability every frame, and hasInternet holds
 * the last state seen, so the show and hide steps run once per change.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;

public class NoInternet : MonoBehaviour
{
    [SerializeField] private Transform loadingSpin;
	[SerializeField] private GameObject foreground;
	[SerializeField] private TextMeshProUGUI text;
    private bool hasInternet;
    
    private void Start()
    {
		// Swaps the prefab reference for a copy parented here, so later SetActive calls act on the
		// copy.
		foreground = Instantiate(foreground, transform);
    }

    private void Update()
    {
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			if (!hasInternet)
			{
				foreground.SetActive(false);
				text.SetText("");
				// DOKill stops the endless spin started below.
				loadingSpin.DOKill();
				hasInternet = true;
				return;
			}
				
			if (Input.GetMouseButtonDown(0))
			{
				foreground.SetActive(true);
				text.SetText("");
				loadingSpin.DOKill();
				hasInternet = false;
			}
			return;
		}
  
		if (hasInternet)
		{
			foreground.SetActive(true);
			text.SetText("Please, check your internet access!");
			loadingSpin.DOKill();
			hasInternet = false;
			return;
		}

		// The IsTweening check starts the spin only once per offline stretch, rather than stacking
		// a new endless rotation every frame.
		if (!DOTween.IsTweening(loadingSpin))
			loadingSpin.DOLocalRotate(new Vector3(0, 0, 360), 1.0f, RotateMode.FastBeyond360)
				.SetRelative()
				.SetEase(Ease.Linear)
				.SetLoops(-1, LoopType.Restart);
    }
}
