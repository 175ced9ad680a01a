/*
 * Gathers static helpers used across the game. They cover dictionary lookups with a fallback,
 * money-style number shortening, UI alpha and RectTransform setters, delayed actions on
 * coroutines, NPC face and hat materials loaded from Resources, wrap-around array access,
 * shuffles, easing and damping math, DOTween wrappers for audio and UI, and named JsonTextWriter
 * writes. Some static fields are shared between calls: ToKMB creates its StringBuilder and suffix
 * table on first use and reuses them, and the List shuffle draws from one System.Random.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Newtonsoft.Json;

public static class Extensions
{
    public static TV GetValue<TK, TV>(this IDictionary<TK, TV> dict, TK key)
    {
        // Passes default(TV) to the overload below, so a missing key yields null or zero instead
        // of throwing.
        return GetValue(dict, key, default);
    }
    
    public static TV GetValue<TK, TV>(this IDictionary<TK, TV> dict, TK key, TV defaultValue = default)
    {
        TV value;
        // TryGetValue returns defaultValue for a missing key rather than raising
        // KeyNotFoundException.
        return dict.TryGetValue(key, out value) ? value : defaultValue;
    }

    private static System.Text.StringBuilder toKMB2Builder;
    private static string[] symbols;
    private static Vector2 temp;
    private static float width;
    private static readonly System.Random random = new System.Random();

    public static string RemoveIntegers(this string input)
    {
        // Keeps every non-digit character in its original order; char.IsDigit matches any Unicode
        // decimal digit, not only 0 to 9.
        return new string(input.Where(c => !char.IsDigit(c)).ToArray());
    }
        
    public static string ToKMB(this double num, bool isDecimal = false)
    {
        int suffixIndex = 0;

        // Each division by 1000 moves one step along the suffix table, so 1500 becomes 1.5 with
        // suffixIndex 1 and 2500000 becomes 2.5 with suffixIndex 2.
        while (num >= 1000)
        {
            suffixIndex++;
            num /= 1000;
        }
            
        // One builder is shared by all calls; ToString hands back a new string, so earlier results
        // are not changed when it is cleared.
        if (toKMB2Builder == null)
            toKMB2Builder = new System.Text.StringBuilder();
        if (symbols == null)
            symbols = new[] { "", " " + "k", " " + "m", " " + "b", " " + "t", // t for trillion now
                " " + "z", " " + "x", " " + "q", " " + "aa", 
                " " + "bb", " " + "cc", " " + "dd", " " + "ee", 
                " " + "gg", " " + "hh"
            };

        switch (num)
        {
            // Values under 1000 get no suffix; with isDecimal they are rounded to two places, so
            // 12.3456 prints as 12.35 under the current culture.
            case < 1000 when suffixIndex == 0:
                toKMB2Builder.Clear();
                toKMB2Builder.Append(!isDecimal ? num : Math.Round(num, 2));
                break;
                
            case < 100000 when (isDecimal):
            {
                toKMB2Builder.Clear();
                toKMB2Builder.Append(Math.Floor(num));

                var decimalPart = num - Math.Floor(num);

                toKMB2Builder.Append(":");
                toKMB2Builder.Append(decimalPart.ToString("0.00"));

                toKMB2Builder.Append(symbols[suffixIndex]);
                break;
            }
            
            default:
                toKMB2Builder.Clear();
                // Shortened values keep two decimals with group separators, so 1500 gives "1.50 k"
                // in a culture that uses a dot as the decimal point.
                toKMB2Builder.Append(num.ToString("#,0.00"));
                toKMB2Builder.Append(symbols[suffixIndex]);
                break;
        }

        return toKMB2Builder.ToString();
    }

    /// <summary>
    /// A price or a shortfall in whole coins, as the money counter shows the money.
    /// </summary>
    public static string ToPrice(this double num)
    {
        // Format 0 rounds to the nearest whole number, so 12.6 shows as 13.
        return num.ToString("0");
    }

    /// <summary>
    /// A floor count as shown on the map and in the characters menu, shortened like money.
    /// </summary>
    public static string GetFloors(int floors)
    {
        // Goes through ToKMB, so 1500 floors display as 1.50 k.
        return ((double)floors).ToKMB();
    }

    private static void AppendSymbols(int index)
    {
        
    }

    /// <summary>
    /// True when container shares any set bit with mask; for example 6.Has(2) is true and 6.Has(1)
    /// is false.
    /// </summary>
    public static bool Has(this int container, int mask) => (container & mask) != 0;

    public static bool IsNullOrEmpty<T>(this T[] array) => array == null || array.Length == 0;

    public static void SetAlpha(this UnityEngine.UI.Image image, float alpha)
    {
        // Color is a struct, so it is copied, changed and assigned back; setting the alpha on the
        // property's returned value would not compile.
        Color color = image.color;
        color.a = alpha;
        image.color = color;
    }
        
    public static void SetAlpha(this UnityEngine.UI.RawImage image, float alpha)
    {
        Color color = image.color;
        color.a = alpha;
        image.color = color;
    }
        
    public static void SetAlpha(this TextMeshProUGUI text, float alpha)
    {
        Color color = text.color;
        color.a = alpha;
        text.color = color;
    }

    public static void Run(this MonoBehaviour script, System.Action action, float delay)
    {
        // The coroutine belongs to the given behaviour, so Unity stops it if that object is
        // destroyed or deactivated before the delay ends.
        script.StartCoroutine(CoroutineDelayedTask(action, delay));
    }

    private static IEnumerator CoroutineDelayedTask(System.Action action, float delay)
    {
        // Realtime waiting ignores Time.timeScale, so the action still fires while the game is
        // paused with a zero time scale.
        yield return new WaitForSecondsRealtime(delay);
            
        action?.Invoke();
    }

    public static float Sin01(float time)
    {
        // Shifts a sine of period 1 into the range 0 to 1: t=0 gives 0.5, t=0.25 gives 1 and
        // t=0.75 gives 0.
        return (Mathf.Sin(time * (2.0f * Mathf.PI)) + 1.0f) * 0.5f;
    }

    public static void SetLeft(this RectTransform rt, float left)
    {
        rt.offsetMin = new Vector2(left, rt.offsetMin.y);
    }

    public static void SetRight(this RectTransform rt, float right)
    {
        // offsetMax is measured from the top-right anchors, so a positive inset from the right is
        // stored negated.
        rt.offsetMax = new Vector2(-right, rt.offsetMax.y);
    }

    public static void SetSkin(this SkinnedMeshRenderer[] renderers, Npc.NpcType type, string name)
    {
        // COW selects B, CAT selects S and every other type selects D; the letter chooses the face
        // texture folder.
        var prefix = type switch
        {
            Npc.NpcType.COW => "B",
            Npc.NpcType.CAT => "S",
            _ => "D"
        };

        // Only the text before the first comma is used, upper-cased with spaces turned into
        // underscores, so "red cap, big" becomes RED_CAP.
        var upper = name.Split(',')[0].ToUpper().Replace(" ", "_");
            
        var mat = Resources.Load<Material>("textures/face_npc_" + prefix + "/settings/mat_" + upper);
        var limTexture = Resources.Load<Texture2D>("textures/face_npc_" + prefix + "/lim_textures/tex_" + upper + "_lim");

        // The renderer at index 1 must exist. Its first material slot is replaced, and the lim
        // texture is then set on an instanced copy of its second slot, which also has to exist.
        renderers[1].sharedMaterial = mat;
        renderers[1].material = mat;
        renderers[1].materials[1].SetTexture("_BaseMap", limTexture);
    }

    public static void SetImposterHat(this SkinnedMeshRenderer renderer, string name)
    {
        // The hat material name is the upper-cased name appended to a fixed Resources path.
        var hatMat = Resources.Load<Material>("textures/head_imposter/settings/mat_" + name.ToUpper());
            
        renderer.sharedMaterial = hatMat;
        renderer.material = hatMat;
    }
        
    public static void SetY(this Transform transform, float y)
    {
        var pos = transform.position;
        
        pos.y = y;

        // Sets the world-space height and keeps x and z.
        transform.position = pos;
    }
        
    public static void SetLayerRecursively(this GameObject gameObject, int layer)
    {
        gameObject.layer = layer;
        // Recursing through each child transform applies the layer to every descendant, not only
        // the direct children.
        foreach (Transform child in gameObject.transform)
            child.gameObject.SetLayerRecursively(layer);
    }
        
    public static void SetAnchoredY(this RectTransform transform, float y)
    {
        var pos = transform.anchoredPosition;
        
        pos.y = y;

        // anchoredPosition is relative to the anchors, so only the vertical offset from them
        // changes.
        transform.anchoredPosition = pos;
    }

    public static void AddFirst<T>(this Queue<T> queue, T elem)
    {
        // Required because there is No method named 'AddFirst' nor 'Insert' in System.Collections.Queue>
        int count = queue.Count;

        // elem goes to the back, and the loop then moves the count older items behind it, so elem
        // ends up at the front: [a,b] with x gives [x,a,b]. The cost grows linearly with the queue
        // size.
        queue.Enqueue(elem);

        for (int i = 0; i < count; i++)
            queue.Enqueue(queue.Dequeue());
    }

    public static T GetInBoundaries<T>(this T[] array, int index)
    {
        // The index wraps by whole lengths, so on a non-empty array -1 returns the last element
        // and Length returns the first.
        while (index < 0)
            index += array.Length;

        while (index > array.Length - 1)
            index -= array.Length;
            
        return array[index];
    }
        
    public static string GetSafeFromArray(this string[] array, int index)
    {
        // An empty array returns the text NULL rather than a null reference. Other indices wrap,
        // so 5 on a length-3 array returns element 2.
        if (array.Length == 0)
            return "NULL";

        while (index < 0)
            index += array.Length;

        while (index > array.Length - 1)
            index -= array.Length;
            
        return array.Length > 0 ? array[index] : "NULL";
    }
        
    public static void SetWithPrefferedSize(this TextMeshProUGUI fastUpgradeTitle)
    {
        // Dirtying the material, layout and vertices and forcing the mesh and layout rebuild make
        // GetPreferredValues measure the current text before sizeDelta is set.
        fastUpgradeTitle.SetMaterialDirty();
        fastUpgradeTitle.SetLayoutDirty();
        fastUpgradeTitle.SetVerticesDirty();
        fastUpgradeTitle.ForceMeshUpdate();
        LayoutRebuilder.ForceRebuildLayoutImmediate(fastUpgradeTitle.transform as RectTransform);

        Vector2 size = fastUpgradeTitle.GetPreferredValues();

        fastUpgradeTitle.rectTransform.sizeDelta = size;

    }
        
    public static IEnumerator WaitForSecondsOrTrigger(this MonoBehaviour beh, float endTime, Func<bool> action)
    {
        // Yields once per frame until endTime seconds of scaled game time have passed or action
        // returns true, whichever comes first. The caller must run or yield the returned
        // enumerator.
        float time = Time.time;
            
        while (time + endTime > Time.time && !action.Invoke()) yield return null;
    }

    /// <summary>
    /// Gives +1 or -1 with roughly even odds.
    /// </summary>
    public static float RandomSign() => UnityEngine.Random.value > 0.5f ? 1.0f : -1.0f;

    // https://stackoverflow.com/questions/273313/randomize-a-listt
    public static void Shuffle<T>(this System.Random rng, T[] array)
    {
        var n = array.Length;
        while (n > 1)
        {
            // Fisher-Yates: k is drawn from 0 to n-1 using the old n, then swapped with the new
            // last index, so each pass fixes one slot from the end.
            var k = rng.Next(n--);
            var temp = array[n];
            array[n] = array[k];
            array[k] = temp;
        }
    }
    // https://stackoverflow.com/questions/273313/randomize-a-listt
    public static void Shuffle<T>(this List<T> array)
    {
        // All List shuffles draw from the single static generator.
        System.Random rng = random;
            
        var n = array.Count;
        while (n > 1)
        {
            var k = rng.Next(n--);
            var temp = array[n];
            array[n] = array[k];
            array[k] = temp;
        }
    }

    // https://answers.unity.com/questions/555901/apparent-bug-with-transformlookat.html
    public static Quaternion SmoothDamp(this Quaternion rot, Quaternion target, ref Quaternion deriv, float time)
    {
        // A zero-length frame returns rot unchanged, which also keeps the later 1/deltaTime
        // finite.
        if (Time.deltaTime < Mathf.Epsilon) return rot;
        // account for double-cover
        var Dot = Quaternion.Dot(rot, target);
        // q and -q encode the same rotation, so negating target when the dot product is negative
        // makes each component damp toward the nearer of the two.
        var Multi = Dot > 0f ? 1f : -1f;
        target.x *= Multi;
        target.y *= Multi;
        target.z *= Multi;
        target.w *= Multi;
        // smooth damp (nlerp approx)
        var Result = new Vector4(
            Mathf.SmoothDamp(rot.x, target.x, ref deriv.x, time),
            Mathf.SmoothDamp(rot.y, target.y, ref deriv.y, time),
            Mathf.SmoothDamp(rot.z, target.z, ref deriv.z, time),
            Mathf.SmoothDamp(rot.w, target.w, ref deriv.w, time)
        ).normalized;
        // compute deriv
        var dtInv = 1f / Time.deltaTime;
        // deriv is overwritten with the real per-second change of the normalized result, so the
        // next call starts from the velocity that was actually applied.
        deriv.x = (Result.x - rot.x) * dtInv;
        deriv.y = (Result.y - rot.y) * dtInv;
        deriv.z = (Result.z - rot.z) * dtInv;
        deriv.w = (Result.w - rot.w) * dtInv;
        return new Quaternion(Result.x, Result.y, Result.z, Result.w);
    }

    public static float Damp(float source, float target, float dt)
    {
        // Mathf.Epsilon is tiny, so Pow(Epsilon, dt) is near 0 for any ordinary dt, and this
        // returns almost exactly target.
        return Mathf.Lerp(source, target, 1 - Mathf.Pow(Mathf.Epsilon, dt));
    }

    public static void SendEmail(string email, string subject, string body)
    {
        // Subject and body are escaped; the address is inserted exactly as given.
        string mailto = $"mailto:{email}?subject={MyEscapeURL(subject)}&body={MyEscapeURL(body)}";

        Application.OpenURL(mailto);
    }

    private static string MyEscapeURL(this string url)
    {
        // EscapeURL encodes spaces as +, which mailto does not read as a space, so they are
        // rewritten as %20.
        return UnityEngine.Networking.UnityWebRequest.EscapeURL(url).Replace("+","%20");
    }

    public static void VolumeLerp(this AudioSource source, float target, bool isResume = false)
    {
        // The fade takes 0.25 s. A fade to zero stops the source when the tween completes, and any
        // other target starts a silent source so the fade-in is heard. isResume skips both.
        var dotween = source.DOFade(target, 0.25f);

        if (target == 0f && !isResume) 
        {
            dotween.OnComplete(source.Stop);
        }else if (!source.isPlaying && !isResume) 
        {
            source.Play();
        }
    }

    public static void PitchLerp(this AudioSource source, float target)
    {
        source.DOPitch(target, 0.25f);
    }

    public static float Lerp(float value, float target)
    {
        // The step depends on frame time: at 60 fps t is 0.25, so a quarter of the gap closes each
        // frame; at 15 fps or slower t reaches 1 and the result is target.
        return Mathf.Lerp(value, target, 15.0f * Time.deltaTime);
    }
        
    /// <summary>
    /// 'Goes only from A to B and back again...'
    /// </summary>
    public static float Circular(float a, float b, float t)
    {
        // The upper end becomes a plus the distance, so the output spans a to a+|b-a|; with a=10
        // and b=0 it spans 10 to 20.
        b = a + Mathf.Abs(b - a);
        
        // Example: a=0, b=10, t=1 gives |sin 1|*10, about 8.41. The wrap restarts the phase
        // every pi units, where the sine is back at zero.
        return Mathf.Abs(Mathf.Sin( t % Mathf.PI ) * (b - a)) + a;
    }
        
    public static float Exp(float a, float b, float t)
    {
        var curr = a - b;

        // Approaches b exponentially from a at t=0; with ExpK 4, at t=1 about 1.8 percent of the
        // gap (e^-4) remains.
        return b + curr * Mathf.Exp(-ExpK * t);
    }

    private const float ExpK = 4f;

    public static float Exp2(float a, float b, float t)
    {
        var curr = a - b;

        // The exponent uses t squared, so the start is flatter than Exp; at t=0.5 the exponent is
        // -1 and about 37 percent of the gap remains.
        return b + curr * Mathf.Exp(-Exp2K * t * t);
    }

    private const float Exp2K = 4f;

    public static void Stop(this Tween tween)
    {
        tween.Pause();
        tween.Kill();
    }

    public static void WriteInt(this JsonTextWriter writer, string name, int value)
    {
        // Each Write helper emits a property name followed by its value, so it must be called
        // while a JSON object is open.
        writer.WritePropertyName(name);
        writer.WriteValue(value);
    }
        
    public static void WriteDouble(this JsonTextWriter writer, string name, double value)
    {
        writer.WritePropertyName(name);
        writer.WriteValue(value);
    }
        
    public static void WriteString(this JsonTextWriter writer, string name, string value)
    {
        writer.WritePropertyName( name );
        writer.WriteValue(value);
    }
        
    public static void WriteBool(this JsonTextWriter writer, string name, bool value)
    {
        writer.WritePropertyName(name);
        writer.WriteValue(value);
    }
        
    public static void WriteLong(this JsonTextWriter writer, string name, long value)
    {
        writer.WritePropertyName(name);
        writer.WriteValue(value);
    }

    public static void WriteIntArray(this JsonTextWriter writer, string name, int[] value)
    {
        writer.WritePropertyName(name);
            
        // Elements are written one by one between the start and end array markers, in array order.
        writer.WriteStartArray();

        foreach (var v in value)
        {
            writer.WriteValue(v);
        }
            
        writer.WriteEndArray();
    }
        
    public static void WriteDoubleArray(this JsonTextWriter writer, string name, double[] value)
    {
        writer.WritePropertyName(name);

        writer.WriteStartArray();
            
        foreach (var v in value)
        {
            writer.WriteValue(v);
        }
            
        writer.WriteEndArray();
    }
        
    public static void WriteStringArray(this JsonTextWriter writer, string name, string[] value)
    {
        writer.WritePropertyName(name);

        writer.WriteStartArray();
            
        foreach (var v in value)
        {
            writer.WriteValue(v);
        }
            
        writer.WriteEndArray();
    }

    public static TweenerCore<float, float, FloatOptions> DoAnchorOnlyX(this RectTransform target, float endValue, float duration, bool snapping = false)
    {
        float GetX() { return target.anchoredPosition.x; }
        void SetX(float x) { 
            var pos = target.anchoredPosition;
            pos.x = x;
            target.anchoredPosition = pos;
        }

        // The local getter and setter drive only the x coordinate and read back y on every step.
        // SetTarget ties the tween to the RectTransform so it can be found or killed through it.
        var t = DOTween.To(GetX, SetX, endValue, duration);
        t.SetOptions(snapping).SetTarget(target);
        return t;
    }

    public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasRenderer target, float endValue, float duration)
    {
        float GetFadeAlpha() { return target.GetAlpha(); }
        void SetFadeAlpha(float x) { target.SetAlpha(x); }
        // Tweens the CanvasRenderer's own alpha, which is separate from any Graphic color alpha.
        return DOTween.To(GetFadeAlpha, SetFadeAlpha, endValue, duration);
    }

    public static double Lerp(double a, double b, float t)
    {
        double diff = b - a;
        // t is not clamped, so values past 1 extrapolate: Lerp(1, 3, 2) returns 5.
        return a + diff * t;
    }

    public static int WriteString(this System.IO.BinaryWriter writer, string value)
    {
        // Returns the stream position before the write, which is where this string begins.
        // BinaryWriter stores a 7-bit encoded length prefix followed by the encoded bytes.
        int nextFreePtr = (int) writer.BaseStream.Position;
        
        writer.Write(value);
            
        return nextFreePtr;
    }
        
    private static int Write7BitEncodedInt(this System.IO.BinaryWriter writer, int value)
    {
        uint remaining = (uint) value;
        int result = 0;
        
        while (remaining >= 128)
        {
            writer.Write((byte) (remaining | 128));
            result++;
            remaining >>= 7;
        }

        writer.Write((byte) remaining);
        result++;
                
        return result;
    }
        
    private static byte[] _largeByteBuffer;
    private static int LargeByteBufferSize;
    private static int _maxChars;
    private static Encoding _encoding;
    private static Encoder _encoder;

    public static string ToFirstUpperThenLower(this string str)
    {
        // Null or empty input returns null, not an empty string; otherwise "hELLO" becomes
        // "Hello".
        if (string.IsNullOrEmpty(str))
            return null;

        return str.Substring(0, 1).ToUpper() + str.Substring(1).ToLower();
    }
}
