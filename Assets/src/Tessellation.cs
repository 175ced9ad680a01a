using UnityEngine;

public class Tessellation : MonoBehaviour
{
    /// <summary>
    /// Readonly and never assigned, so it always keeps its default value.
    /// </summary>
    private readonly float period;
    private float timeX;
    private float timeY;
    private float rotation;

    public bool isEnable;

    /// <summary>
    /// While enabled the texture of its image scrolls one tile a second along both axes.
    /// </summary>
    private void Update()
    {
        if (!isEnable)
            return;
        timeX = Mathf.Repeat(timeX + Time.deltaTime, 1f);
        timeY = Mathf.Repeat(timeY + Time.deltaTime, 1f);
        GetComponent<UnityEngine.UI.Graphic>().material.SetTextureOffset("_MainTex", new Vector2(timeX, timeY));
    }
}
