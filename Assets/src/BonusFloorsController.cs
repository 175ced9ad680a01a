using System.Collections.Generic;
using UnityEngine;

public class BonusFloorsController : MonoBehaviour
{
    /// <summary>
    /// The characters met on their floors (the save's characters of the location).
    /// </summary>
    HashSet<string> characters;
    private readonly Queue<(BonusLayout layout, int floor)> floors = new Queue<(BonusLayout, int)>();
    private TutorialController ui;
    private ResourcesController resources;

    void Start()
    {
        ui = Controller.tutorial;
        resources = Controller.resources;
        characters = new HashSet<string>();
        foreach (CharacterSettings character in GameController.Instance.Location.characters ?? new CharacterSettings[0])
            characters.Add(character.name);
    }

    void Update()
    {
        if (floors.Count > 0)
            Play(floors.Dequeue());
    }

    /// <summary>
    /// The tower plans a bonus floor: its scene is queued on the overlay.
    /// </summary>
    public void Show(BonusLayout layout, int floor)
    {
        floors.Enqueue((layout, floor));
    }

    /// <summary>
    /// A character not met yet whose floor this is or has passed arrives in its scene (the builder comes with the tutorial); else the
    /// floor's layout has its scene: the chest, the cake or the imposters' wheel on the viewpoint.
    /// </summary>
    void Play((BonusLayout layout, int floor) bonus)
    {
        CharacterInfo info = System.Array.Find(resources.GetAllCharacters(), c => 0 < c.floor && c.floor <= bonus.floor && !characters.Contains(c.name));
        if (info != null)
        {
            characters.Add(info.name);
            info.prefab = Resources.Load<GameObject>("Prefabs/Characters/" + info.mesh + "Model");
            info.SubInformation = new List<CharacterLevelInfo> { new CharacterLevelInfo { gameObject = info.prefab } };
            info.Boom = Resources.Load<AudioClip>("Sounds/" + info.mesh);
            GameObject prefab = Resources.Load<GameObject>("Prefabs/Characters/" + info.mesh);
            ui.Character(prefab != null ? Instantiate(prefab, transform) : new GameObject(info.name), info, 0);
        }
        else if (bonus.layout.layout == "cake")
            ui.Cake(System.Array.Find(resources.oddFloors ?? new OddFloor[0], odd => odd.layout == bonus.layout.layout));
        else if (bonus.layout.layout == "viewpoint")
            ui.Imposters();
        else
            ui.Chest(GameController.Instance.settings.noAdsBought);
    }
}
