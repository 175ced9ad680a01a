/*
 * Shows one rating row: place, name and floor count. Check and Uncheck swap all three texts
 * between the plain and checked colors set in the inspector.
 */
using TMPro;
using UnityEngine;

public class TournamentRatingItem : MonoBehaviour
{
	[SerializeField] private TextMeshProUGUI place;
	[SerializeField] private TextMeshProUGUI name;
	[SerializeField] private TextMeshProUGUI floor;
	[SerializeField] private Color numberColor;
	[SerializeField] private Color nameColor;
	[SerializeField] private Color floorsColor;
	[SerializeField] private Color checkedNumberColor;
	[SerializeField] private Color checkedNameColor;
	[SerializeField] private Color checkedFloorsColor;

	private void Start() { }

	private void Update() { }

	internal void UpdatePlayer(TournamentFeature.Player player)
	{
		name.text = player.name;
		floor.text = player.floors.ToString();
	}

	public void UpdateNumber(int number)
	{
		place.text = number.ToString();
	}

	public void Check()
	{
		place.color = checkedNumberColor;
		name.color = checkedNameColor;
		floor.color = checkedFloorsColor;
	}

	/// <summary>
	/// Colors stay as last set, so a reused row needs Uncheck to drop an earlier check.
	/// </summary>
	public void Uncheck()
	{
		place.color = numberColor;
		name.color = nameColor;
		floor.color = floorsColor;
	}
}
