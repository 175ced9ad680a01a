/// <summary>
/// info is null until assigned, so check it before reading info.name.
/// </summary>
[Il2CppDummyDll.Token(Token = "0x20000B0")]
public class Character
{
	// Fields
	[Il2CppDummyDll.Token(Token = "0x4000582")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x10")]
	public ManagedInt level;
	[Il2CppDummyDll.Token(Token = "0x4000583")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x18")]
	public CharacterInfo info;

	public bool NeedRegenerate;
	public UnityEngine.SkinnedMeshRenderer HeadMesh;
	public UnityEngine.SkinnedMeshRenderer BodyMesh;
	public UnityEngine.Material HeadMaterial;
	public UnityEngine.Material BodyMaterial;
	public UnityEngine.Material MagnetMaterial;

	/// <summary>
	/// Takes the head and body meshes from the type's model (Characters/human, cat or cow) and the
	/// skin named name of that type from SkinsController, for head and body alike.
	/// </summary>
	protected void Load(string name, Npc.NpcType type)
	{
		var parts = UnityEngine.Resources.Load<UnityEngine.GameObject>("Characters/" + type.ToString().ToLower()).GetComponentsInChildren<UnityEngine.SkinnedMeshRenderer>(true);
		HeadMesh = parts[0];
		BodyMesh = parts[1];
		HeadMaterial = BodyMaterial = Controller.skins.GetSkin(name, type);
	}
}
