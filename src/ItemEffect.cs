/// <summary>
/// Lists three item effects: pulsing, fade and none.
/// </summary>
public enum ItemEffect
{
	Pulsing,
	Fade,
	None
}
