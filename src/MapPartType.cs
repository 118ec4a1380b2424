/// <summary>
/// Typ policka mapy; empty je 0.
/// </summary>
public enum MapPartType {
	empty = 0,
	block,
	wall,
	stone,
	wood
}
