/// <summary>
/// Serializable set of yes/no facial and headwear traits for a character.
/// </summary>
[System.Serializable]
public struct PhysicalAspects
{
	public bool Glass;
	public bool Mustaches;
	public bool Beard;
	public bool Hat;
	public bool Eyebrows;
}
