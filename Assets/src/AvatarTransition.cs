using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// The character preview: a change shrinks it, makes the change and grows it back.
/// </summary>
public class AvatarTransition : MonoBehaviour
{
	public void Transition(float duration, Action changed = null)
	{
		DOTween.Kill(transform);
		transform.DOScale(Vector3.zero, duration / 2f).OnComplete(() =>
		{
			changed?.Invoke();
			transform.DOScale(Vector3.one, duration / 2f);
		});
	}

	/// <summary>
	/// The new model starts facing the viewer.
	/// </summary>
	public void OnCharacterChange()
	{
		transform.localRotation = Quaternion.identity;
	}
}
