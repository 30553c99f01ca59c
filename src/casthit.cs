/// <summary>
/// Groups an index, a distance and a name into one value.
/// </summary>
struct casthit
{
	public int index;
	public float distance;
	public string name;
}
