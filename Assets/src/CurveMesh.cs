using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(CanvasRenderer))]
[ExecuteInEditMode]
public class CurveMesh : MonoBehaviour
{
    public Mesh mesh;
    
    private CanvasRenderer canvasRenderer;
    private Mesh editableMesh;

    [SerializeField]
    private Sprite sprite;
    [SerializeField]
    [Range(0, 1)]
    private float targetOffset;
    
    private List<Vector2> baseUVs;
    private float ky;
    private float offset;
    private List<Vector2> uvs;

    /// <summary>
    /// The map's marks: a path passed (hit) or some of its points, its grey start and end, its colour.
    /// </summary>
    public bool hit;
    public Point[] indices;
    public bool greyFromTheBeginning;
    public bool greyFromTheEnd;
    public Color color = Color.white;

    [System.Serializable]
    public struct Point
    {
        public bool hit;
    }
    
    void Awake()
    {
        canvasRenderer = GetComponent<CanvasRenderer>();

        editableMesh = new Mesh();
        editableMesh.name = "Editable Mesh " + name;
        editableMesh.MarkDynamic();
        editableMesh.SetVertices(mesh.vertices);
        editableMesh.triangles = mesh.triangles;
        
        baseUVs = new List<Vector2>();
        mesh.GetUVs(0, baseUVs);
        editableMesh.SetUVs(0, baseUVs);

        // Every UV keeps the first base UV's height, so the fill varies only along x.
        ky = baseUVs[0].y;
    }

    /// <summary>
    /// Shown in its colour, sky blue once passed, filled as far as Recreate found it passed.
    /// </summary>
    void OnEnable()
    {
        canvasRenderer.SetColor(hit ? Complement.SkyBlue : color);
        SetFill(targetOffset);
    }

    /// <summary>
    /// A passed path is filled to its end, another as far as its passed points go.
    /// </summary>
    public void Recreate()
    {
        targetOffset = hit ? 1f : (float)System.Array.FindAll(indices, p => p.hit).Length / indices.Length;
    }

    void Update()
    {
        // Changes the shared source mesh every frame; the new heights depend only on x, so
        // repeated passes give the same result.
        Vector3[] _vertices = mesh.vertices;
        for (int i = 0; i < _vertices.Length; i++)
        {
            _vertices[i].y = Mathf.Cos(_vertices[i].x * Mathf.PI);
        }
        mesh.vertices = _vertices;
        editableMesh.SetVertices(mesh.vertices);

        canvasRenderer.SetMesh(editableMesh);
        canvasRenderer.materialCount = this.mesh.subMeshCount;
    }

    public void SetFill(float fill)
    {
        var sprite = GetComponent<CurveMesh>().sprite;

        Vector2[] vertUVs = new Vector2[baseUVs.Count];
        for (int i = 0; i < baseUVs.Count; i++)
        {
            UnityEngine.Debug.Log("fill: " + fill);
            // All vertices get the same u, interpolated between sprite UV 0 and 3, so fill 0
            // samples the first and fill 1 the other.
            vertUVs[i].x = Mathf.Lerp(sprite.uv[0].x, sprite.uv[3].x, fill);
            vertUVs[i].y = ky;
            UnityEngine.Debug.Log("vertUVs[i]: " + vertUVs[i]);
        }

        editableMesh.SetUVs(0, vertUVs);
        canvasRenderer.SetMesh(editableMesh);
    }
}
