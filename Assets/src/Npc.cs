/*
 * Moves one character across the floor grid. NpcController assigns Path, a list of map cells, and
 * Update moves the character from cell centre to cell centre, opening doors it steps into. After
 * each step it calls the controller back, so characters that have run out get new paths. SetSkin
 * picks a Character by type, and SetCharacter copies its meshes and materials onto three child
 * skinned renderers. Imposters are also resized and, depending on level, given a glow and a tint
 * seeded from their position. Cows never move.
 */
using UnityEngine;
using System;

public class Npc : MonoBehaviour
{
    public struct NpcProfit
    {
        public int index;
        public double count;
        public NpcProfit(int index, double count)
        {
            this.index = index;
            this.count = count;
        }
    }

    /// <summary>
    /// A single (-1, -1) point means no path. With one point, HasStepsLeft is false and Update
    /// moves nothing, and NpcController treats a last point with x -1 as needing a new path.
    /// </summary>
    private static readonly Vector2[] emptyPath = new[] { new Vector2(-1, -1) };
    private Vector2[] _path = emptyPath;
    public Vector2[] Path
    {
        get => _path;
        set { _path = value; CreateNewPath(); }
    }

    private int current;
    private bool isWalk;
    private float idleTime;


    public NpcController controller;
    public NpcProfit profit;

    private Animator animator;
    private readonly float defaultSpeed = 1f;
    private float speed;
    public Func<int, int, int, Door> GetAsDoor;
    public int level;
    public enum NpcType
    {
        HUMAN,
        CAT,
        COW,
        IMPOSTER
    }
    private bool isGenerated;
    public NpcType type;
    private GameObject glow;
    /// <summary>
    /// Child renderers found at Awake, inactive ones included. SetCharacter writes to slots 0, 1
    /// and 2, so the prefab needs at least three.
    /// </summary>
    private SkinnedMeshRenderer[] renderers;
    private Character character;
    private Transform transform;
    [SerializeField]
    private SkinnedMeshRenderer imposterHat;
    [SerializeField]
    private SkinnedMeshRenderer imposterBody;
    [SerializeField]
    private SkinnedMeshRenderer imposterFace;
    private Vector3Int lastImposterHatCheck = new Vector3Int(int.MinValue, int.MinValue, int.MinValue);

    private void Awake()
    {
        animator = GetComponent<Animator>();
        transform = gameObject.transform;
        renderers = GetComponentsInChildren<SkinnedMeshRenderer>(true);

        speed = defaultSpeed;

        // While the character field is still null, SetCharacter returns without touching the
        // renderers.
        this.SetCharacter(character);
    }
    private void Start()
    {
        if (type == NpcType.IMPOSTER && level != 0)
        {

            Color GetRandomColor(System.Random random)
            {
                double red = random.NextDouble();
                double green = random.NextDouble();
                double blue = random.NextDouble();
                var r = Color.red + ((Color.white - Color.red) * (float)red);
                var g = Color.green + ((Color.white - Color.green) * (float)green);
                var b = Color.blue + ((Color.white - Color.blue) * (float)blue);
                // Each primary colour is pulled toward white by its random fraction, and the three
                // are averaged, so every channel lands between 1/3 and 1. Fractions red 1, green 0
                // and blue 0 give (1/3, 2/3, 2/3).
                return (r + g + b) / 3f;
            }

            var materials = renderers[0].materials;
            // The seed is the product of the truncated x and y, so characters at the same position
            // get the same tint. Any character with x or y between -1 and 1 gets seed 0.
            var rng = new System.Random((int)transform.position.x * (int)transform.position.y);
            materials[2].color = GetRandomColor(rng);
            renderers[0].materials = materials;

        }
    }
    private void Update()
    {
        if (type != NpcType.COW)
        {
            if (!isWalk)
            {
                idleTime -= Time.deltaTime;
            }
            // Movement does not depend on isWalk; the flag only drives the idle countdown and
            // whether the glow is shown.
            if (current < Path.Length - 1)
            {
                var dir = ToWorld(Path[current]) - transform.position;
                var stepDir = ToWorld(Path[current + 1]) - transform.position;

                var bodyTransform = transform;
                var position = bodyTransform.position;
                position = Vector3.MoveTowards(position, ToWorld(Path[current + 1]), speed * Time.deltaTime);
                bodyTransform.position = position;
                CheckDoor();

                // dir and stepDir both start at the character, so the distance between them is the
                // length of the segment. With a segment of 1 and 0.005 left, progress is 0.995 and
                // the step counts as done.
                var progress = 1f - Vector3.Distance(position, ToWorld(Path[current + 1])) / Vector3.Distance(dir, stepDir);

                if (progress >= 0.99f)
                {
                    // The index advances without snapping the position; MoveTowards carries on
                    // from wherever the character stands.
                    current++;
                    if (current >= Path.Length - 1)
                    {
                        SetWalk(false);
                    }
                    // Called for every finished step, the last one included, so the controller can
                    // give a fresh path to any character that has run out.
                    controller.OnNpcEndOfStep();
                }
            }
        }
    }
    /// <summary>
    /// Path points are map cells (x, z); the NPC walks through their centres at its own height.
    /// </summary>
    private Vector3 ToWorld(Vector2 cell)
    {
        return new Vector3(cell.x + 0.5f, transform.position.y, cell.y + 0.5f);
    }

    public bool HasStepsLeft => current < Path.Length - 1;

    private void CreateNewPath()
    {
        // Only a roll of exactly 0 starts the character walking, so isWalk is almost always false
        // after a new path.
        idleTime = UnityEngine.Random.Range(0f, 3f);
        current = 0;

        SetWalk(idleTime <= 0);
    }
    public void OnTheGround()
    {
        var list = new[]
        {
            imposterHat,
            imposterBody,
            imposterFace
        };
        foreach (var item in list)
        {
            if (item != null)
            {
                var position = item.transform.position;
                position.y = 0;
                item.transform.position = position;
            }
        }
    }
    public void Reset()
    {
        foreach (var item in renderers)
        {
            item.enabled = true;
        }
        // Needs a character to have been set. Forcing regeneration makes SetCharacter apply it
        // again, even though isGenerated is already true.
        character.NeedRegenerate = true;
        SetCharacter(character);
    }

    private Door lastDoor;

    private void CheckDoor()
    {
        if (GetAsDoor == null) return;

        var door = GetAsDoor((int)transform.position.x, (int)transform.position.y, (int)transform.position.z);

        // Remembering the last result opens a door once, on entering its cell, not every frame.
        // Walking off clears it, so the same door opens again on re-entry.
        if (lastDoor == door) return;
        lastDoor = door;

        if (door == null) return;
        UnityEngine.Debug.LogFormat("Обнаружена дверь!");
        door.Open(() =>
        {
        });
    }

    private void SetWalk(bool isWalk)
    {
        this.isWalk = isWalk;
    }
    public void SetSkin(string name, NpcType type)
    {
        this.type = type;
        CheckImposterHat();
        Character character = null;

        switch (type)
        {
            case NpcType.HUMAN:
                character = new Character_Human(name);
                break;
            case NpcType.CAT:
                character = new Character_Cat(name);
                break;
            case NpcType.COW:
                character = new Character_Cow(name);
                break;
            case NpcType.IMPOSTER:
                character = new Character_Imposter(name, imposterBody ? imposterBody.gameObject : null, imposterHat ? imposterHat.gameObject : null, level);
                break;
        }

        // An enum value outside the four cases leaves character null, which SetCharacter ignores.
        this.SetCharacter(character);
    }
    public void SetShadows(bool enable)
    {
        foreach (var r in renderers)
        {
            r.shadowCastingMode = enable ? UnityEngine.Rendering.ShadowCastingMode.On : UnityEngine.Rendering.ShadowCastingMode.Off;
        }
        if (glow != null)
        {
            foreach (var r in glow.GetComponentsInChildren<SkinnedMeshRenderer>(true))
            {
                r.shadowCastingMode = enable ? UnityEngine.Rendering.ShadowCastingMode.On : UnityEngine.Rendering.ShadowCastingMode.Off;
            }
        }
    }
    public void SetCharacter(Character character)
    {
        // A character marked NeedRegenerate clears isGenerated, so it is applied again. Otherwise,
        // once any character has been applied, later calls return early and the stored character
        // is not replaced.
        if (character == null || character.NeedRegenerate)
        {
            if (character == null)
                return;

            isGenerated = false;
        }
        if (isGenerated)
        {
            return;
        }
        isGenerated = true;

        this.character = character;

        if (character is Character_Imposter)
        {
            new SkinMutatorSize((character as Character_Imposter).size).Mutate(transform);
            renderers[0].sharedMesh = (character as Character_Imposter).HatPrefab.GetComponent<SkinnedMeshRenderer>().sharedMesh;
            renderers[2].gameObject.SetActive(true);
            renderers[2].sharedMesh = (character as Character_Imposter).BodyPrefab.GetComponent<SkinnedMeshRenderer>().sharedMesh;
        }
        else
        {
            // Any axis above 0.9 resets the whole scale to one. A scale of (1.05, 1.05, 1.05)
            // becomes (1, 1, 1), while (0.5, 0.5, 0.5) is kept.
            if (transform.localScale.x >0.9f) transform.localScale = Vector3.one;
            if (transform.localScale.y >0.9f) transform.localScale = Vector3.one;
            if (transform.localScale.z >0.9f) transform.localScale = Vector3.one;

            renderers[0].sharedMesh = character.HeadMesh.sharedMesh;
            renderers[1].gameObject.SetActive(true);
            renderers[2].gameObject.SetActive(false);
            renderers[1].sharedMesh = character.BodyMesh.sharedMesh;
        }

        renderers[0].sharedMaterial = character.HeadMaterial;
        renderers[1].sharedMaterial = character.BodyMaterial;
        renderers[2].sharedMaterial = character.MagnetMaterial;


        var spring = gameObject.GetComponentInChildren<SkinnedMeshRenderer_Ex>();
        if (spring != null)
        {
            spring.Init(true);
        }
    }

    public Character GetCharacter()
    {
        return character;
    }
    private void CheckImposterHat()
    {
        // The glow follows the size mutator for this level: it is created under the character when
        // HasHatSkin is true and destroyed when it is false. controller must be set before
        // SetSkin, because its glow prefab is read here.
        var sizeMutator = new SkinMutatorSize(level);
        if (!sizeMutator.HasHatSkin() && glow != null)
        {
            Destroy(glow);
            glow = null;
        }

        if (sizeMutator.HasHatSkin() && glow == null)
        {
            glow = Instantiate(controller.GetGlowPrefab(), transform, true);
            glow.transform.localPosition = new Vector3(0, 0, 0);
        }

        if (glow != null)
            glow.SetActive(isWalk);
    }
}
