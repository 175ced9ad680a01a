/*
 * Sets an icon's alpha and shows one of the shared icons in the image's material, cropped to a
 * centered square through the texture offset and scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextPointIcon : MonoBehaviour
{
	[SerializeField]
	private Image image;
	[SerializeField]
	private CanvasRenderer canvasRenderer;
	private int lastIndex = -1;

	public void SetAlpha(float alpha)
	{
		if (canvasRenderer == null)
			return;

        // Only alpha changes; the renderer's RGB tint is kept.
        Color _color = canvasRenderer.GetColor();
        _color.a = alpha;
		canvasRenderer.SetColor(_color);
	}

    public void SetSprite(int index)
    {
		var sprites = Controller.resources.icons;
		// An index outside the icon list is ignored, as is a repeat of the last index. lastIndex
		// changes only when the image has a material.
		if (index < 0 || sprites.Length <= index)
			return;

		if (image.material is Material material && lastIndex != index)
        {
            lastIndex = index;

            var texture = sprites[index].texture;
            float w = texture.width;
            float h = texture.height;
            
            Color _fontColor = material.GetColor("_TextureSampleAdd");

            // Crops the longer side to a centered square. For example, a 200x100 texture gets x
            // scale 0.5 and x offset 0.25. The other axis's offset is taken from the green channel
            // of the material's current _TextureSampleAdd colour.
            if (w > h)
            {
                material.SetTextureOffset("_TextureSampleAdd", new Vector2((1 - (h / w)) * 0.5f, _fontColor.g));
                material.SetTextureScale("_TextureSampleAdd", new Vector2(h / w, 1));
            }
            else
            {
                material.SetTextureOffset("_TextureSampleAdd", new Vector2(_fontColor.g, (1 - (w / h)) * 0.5f));
                material.SetTextureScale("_TextureSampleAdd", new Vector2(1, w / h));
            }
            
            material.SetTexture("_TextureSampleAdd", texture);
        }
    }
}
