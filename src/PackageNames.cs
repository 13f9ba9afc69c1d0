/// <summary>
/// Holds the package enum, with the values PACKAGE1 and PACKAGE2.
/// </summary>
public class PackageNames {

	public enum package
	{
		PACKAGE1,
		PACKAGE2
	}
}
