/*
 * Shows a floating text label over the camera's target. Show turns the target's world position
 * into canvas-centred coordinates and clears the alpha. Update then lifts the label from that base
 * and fades it in over each cycle of max units, snapping back when a cycle ends. The two Show
 * overloads differ only in where the text comes from and how far the label rises.
 */
using UnityEngine;
using System.Text;
using TMPro;
using DG.Tweening;

public class NewLevel : MonoBehaviour
{
    public TextMeshProUGUI text => _text;
    private Vector2 position;
    private RectTransform rectTransform;
    private TextMeshProUGUI _text;

    [SerializeField]
    private float speed;

    [SerializeField]
    private float max;
    private float yOffset;


    private float time;
    private Vector2 p;
    private bool isIdle;

    void Awake()
    {
        rectTransform = gameObject.GetComponent<RectTransform>();
        _text = gameObject.GetComponent<TextMeshProUGUI>();
    }
    void Update()
    {
        if (!isIdle)
        {
            p.y++;
            isIdle = true;
        }
        // time advances speed units per second. max should be above zero: at zero every frame
        // takes the reset branch, and the alpha below becomes zero divided by zero.
        time += Time.deltaTime * speed;
        if (time >= max)
        {
            var temp = rectTransform.localPosition;
            temp.y = position.y + yOffset;
            rectTransform.localPosition = temp;
            time = 0;

            p.y++;
        }
        else if (time < max)
        {
            var temp = rectTransform.localPosition;
            // a simplifies to yOffset. With yOffset 50, max 2 and time 1, the label sits 75 above
            // the base and its alpha is 0.5.
            var a = position.y + yOffset * 2f - (position.y + yOffset);
            var b = time / max;
            temp.y = position.y + yOffset + a * b;
            rectTransform.localPosition = temp;
        }

        _text.color = new Color(_text.color.r, _text.color.g, _text.color.b, time / max);
    }

    internal void Show(string text)
    {
        var rect = gameObject.GetComponent<RectTransform>();
        var worldPos = CameraController.target.position;
        var viewportPos = Camera.main.WorldToViewportPoint(worldPos);
        var canvasSize = UIController.Instance.GetComponent<RectTransform>().sizeDelta;
        // Viewport coordinates run 0..1 from the lower left, so scaling by the canvas size and
        // subtracting half puts the origin at the canvas centre. For example, width 1080 and
        // viewport x 0.75 give x 270.
        var x = canvasSize.x * viewportPos.x - canvasSize.x / 2f;
        var y = canvasSize.y * viewportPos.y - canvasSize.y / 2f;
        position = new Vector3(x, y, 0);
        p = position;
        rect.localPosition = position;
        rectTransform.localPosition = position;
        _text.text = text;
        _text.color = new Color(_text.color.r, _text.color.g, _text.color.b, 0);
        yOffset = 50;
    }
    public void Show(StringBuilder sb, float yOffset = 0)
    {
        var rect = gameObject.GetComponent<RectTransform>();
        var worldPos = CameraController.target.position;
        var viewportPos = Camera.main.WorldToViewportPoint(worldPos);
        var canvasSize = UIController.Instance.GetComponent<RectTransform>().sizeDelta;
        var x = canvasSize.x * viewportPos.x - canvasSize.x / 2f;
        var y = canvasSize.y * viewportPos.y - canvasSize.y / 2f;
        position = new Vector3(x, y, 0);
        p = position;
        rect.localPosition = position;
        rectTransform.localPosition = position;
        if (sb != null)
            _text.text = sb.ToString();

        _text.color = new Color(_text.color.r, _text.color.g, _text.color.b, 0);
        this.yOffset = yOffset;
    }
}
