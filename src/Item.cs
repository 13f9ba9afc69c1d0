/// <summary>
/// Abstract shop item that requires a read-write price, name and sprite name.
/// </summary>
public abstract class Item
{
	public abstract int Price { get; set; }

	public abstract string Name { get; set; }

	public abstract string SpriteName { get; set; }
}
