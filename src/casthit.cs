/// <summary>
/// Value type holding an index, a distance and a name for one cast result.
/// </summary>
struct casthit {
	public int index;
	public float distance;
	public string name;
}
