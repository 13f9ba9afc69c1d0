/// <summary>
/// Shield inventory item holding damage, price, name, sprite name and an ID. The constructor sets
/// each one, and each is exposed through a read-write property. Price, Name and SpriteName satisfy
/// Item's abstract members, and the ID is reached through ShieldID.
/// </summary>
public class Shield : Item
{
	private int damage;

	private int price;

	private string name;

	private string spriteName;

	private int ID;

	public int Damage
	{
		get
		{
			return damage;
		}
		set
		{
			damage = value;
		}
	}

	public int ShieldID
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

	public Shield(int damage, int price_, string name_, string spriteName_, int ID_)
	{
		this.damage = damage;
		price = price_;
		name = name_;
		spriteName = spriteName_;
		ID = ID_;
	}
}
