/// <summary>
/// Star grades numbered from one: SSS one down to C six.
/// </summary>
public enum Purgatory_Star
{
	SSS = 1,
	SS,
	S,
	A,
	B,
	C
}
