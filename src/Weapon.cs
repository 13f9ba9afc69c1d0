/// <summary>
/// Holds one catalogue weapon's price, display name, sprite name, ID and aiming field of view, all
/// set by the constructor; the Price, Name and SpriteName overrides let WeaponController list it in
/// itemsList beside health kits and shields.
/// </summary>
public class Weapon : Item
{
	private int price;

	private string name;

	private string spriteName;

	private int ID;

	private float zoomValue;

	/// <summary>
	/// The constructor leaves this unset, so a new weapon starts inactive.
	/// </summary>
	private bool active;

	public override int Price
	{
		get
		{
			return price;
		}
		set
		{
			price = value;
		}
	}

	public override string Name
	{
		get
		{
			return name;
		}
		set
		{
			name = value;
		}
	}

	public override string SpriteName
	{
		get
		{
			return spriteName;
		}
		set
		{
			spriteName = value;
		}
	}

	public int WeaponID
	{
		get
		{
			return ID;
		}
		set
		{
			ID = value;
		}
	}

	public float ZoomValue
	{
		get
		{
			return zoomValue;
		}
		set
		{
			zoomValue = value;
		}
	}

	public bool Active
	{
		get
		{
			return active;
		}
		set
		{
			active = value;
		}
	}

	public Weapon(int price_, string name_, string spriteName_, int ID_, float zoomValue_)
	{
		price = price_;
		name = name_;
		spriteName = spriteName_;
		ID = ID_;
		zoomValue = zoomValue_;
	}
}
