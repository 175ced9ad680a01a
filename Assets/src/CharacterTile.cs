using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A character's tile on the collection screen: avatar, name and price; a click chooses the character.
/// </summary>
public class CharacterTile : MonoBehaviour
{
	[SerializeField]
	private Image avatar;
	[SerializeField]
	private TextMeshProUGUI title;
	[SerializeField]
	private GameObject selection;
	public TextMeshProUGUI Price;

	public void Setup(CharacterInfo info)
	{
		name = info.name;
		avatar.sprite = Resources.Load<Sprite>("Avatars/" + info.mesh);
		title.text = Localization.instance.GetCharacterDisplayedName(info.name);
		GetComponent<Button>().onClick.AddListener(() => CharacterManager.Choose(info.name));
	}

	public void Select(bool selected)
	{
		selection.SetActive(selected);
	}
}
