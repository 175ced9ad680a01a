/*
 * Steps an Image through a sprite list, one step per frame period of 1/frameRate seconds. Each
 * step moves one or two sprites forward, as the Easing.Update result decides. It stops on the last
 * sprite and does not loop.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class AnimatedImage : MonoBehaviour
{
	[SerializeField]
	private Sprite[] sprites;
	[SerializeField]
	private int frameRate;

	private float time;
	private float oneFrameTime;
	private int framesCount;
	private Image image;

	private int lastSpriteIndex;

	void Awake()
	{
		time = 0;

		image = GetComponent<Image>();
		framesCount = sprites.Length;
		// A frameRate of 0 makes this infinite, so the time check in Update never passes and no
		// sprite is set.
		oneFrameTime = 1f / frameRate;
		// Starting at -1 makes the first step land on index 0, or index 1 when the extra step
		// applies.
		lastSpriteIndex = -1;

		Debug.Assert(frameRate > 0, "Frame Rate Can Not Be 0!", this);
	}

	void Update()
	{
		time += Time.deltaTime;

		if (time >= oneFrameTime)
		{
			// Only one period is subtracted, so a long frame can leave time above the period and
			// trigger a step on the next Update too.
			time = (oneFrameTime > 0) ? time - oneFrameTime : 0;
			Easing.Params p = new Easing.Params();
			p.From = 0;
			p.To = framesCount - 1;
			p.T = time;
			p.Duration = oneFrameTime;
			p.Math = Easing.Math.Linear;
			p.Init();
			// Clamping pins the index at framesCount-1. For example, with 4 sprites and
			// lastSpriteIndex 3 the result is again 3, and the equality check below returns early
			// from then on.
			int spriteIndex = Mathf.RoundToInt(Mathf.Clamp(lastSpriteIndex + 1 + ((Easing.Update(p) < p.To) ? 0 : 1), 0, framesCount - 1));

			if (spriteIndex == lastSpriteIndex)
				return;
			
			lastSpriteIndex = spriteIndex;

			image.sprite = sprites[spriteIndex];
		}
	}
}
