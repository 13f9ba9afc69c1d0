/// <summary>
/// Health kit inventory item holding a count, price, name, pack count and sprite name. The
/// constructor sets all five, and each is exposed through a read-write property. Price, Name and
/// SpriteName satisfy Item's abstract members, and the count is reached through HealthKitCount.
/// </summary>
public class HealthKit : Item
{
	private int Count;

	private int price;

	private string name;

	private int packCount;

	private string spriteName;

	public int HealthKitCount
	{
		get
		{
			return Count;
		}
		set
		{
			Count = value;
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

	public int PackCount
	{
		get
		{
			return packCount;
		}
		set
		{
			packCount = value;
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

	public HealthKit(int count, int price_, string name_, int packCount_, string spriteName_)
	{
		Count = count;
		price = price_;
		name = name_;
		packCount = packCount_;
		spriteName = spriteName_;
	}
}
