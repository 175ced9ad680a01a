/// <summary>
/// Abstract base whose subclasses must supply a parameterless void Proceed step.
/// </summary>
[Il2CppDummyDll.Token(Token = "0x200003B")]
public abstract class BlocksFalling
{
	// Methods
	[Il2CppDummyDll.Token(Token = "0x60001A8")]
	public abstract void Proceed();
}
