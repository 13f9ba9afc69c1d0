/*
 * Bundles a weapon, health kit and shield with a name and a discount percentage. The full
 * constructor computes the price at once; the empty constructor plus setters leaves price at zero
 * until calculatePackagePrice is called.
 */
using UnityEngine;

public class Package {

	private Weapon Gun;
	private HealthKit MedicalKit;
	private Shield Shield;
	private int Price;
	private PackageNames.package Name;
	private int PercentOFF;
	public Package (Weapon gun_, HealthKit medKit, Shield shield_, int percentOff_, PackageNames.package packName)
	{
		Gun = gun_;
		MedicalKit = medKit;
		Shield = shield_;
		PercentOFF = percentOff_;
		Name = packName;
		calculatePackagePrice ();
	}

	public Package ()
	{				
	}

	public Weapon gun {
		get{ 
			return Gun;
		}
		set{ 
			Gun = value;
		}
	}

	public HealthKit medicalKit {
		get{ 
			return MedicalKit;
		}
		set{ 
			MedicalKit = value;
		}
	}

	public Shield shield {
		get{ 
			return Shield;
		}
		set{ 
			Shield = value;
		}
	}

	public int price {
		get{ 
			return Price;
		}
		set{ 
			Price = value;
		}
	}

	public PackageNames.package name {
		get{ 
			return Name;
		}
		set{ 
			Name = value;
		}
	}

	public int percentOff {
		get{ 
			return PercentOFF;
		}
		set{ 
			PercentOFF = value;
		}
	}

	/// <summary>
	/// Needs all three items set. Sums their prices and subtracts the truncated integer discount:
	/// items totalling 999 at 15% give disc 149 and price 850.
	/// </summary>
	public void calculatePackagePrice ()
	{
		Price = MedicalKit.Price + Shield.Price + Gun.Price;
		int disc = Price * PercentOFF / 100;
		Price = Price - disc;
	}

}
