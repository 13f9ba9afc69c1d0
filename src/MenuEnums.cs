/// <summary>
/// On and off states a toggle reports, as setShieldBar reads them.
/// </summary>
public class MenuEnums {

	public enum ToggleState
	{
		ON,
		OFF
	}
}
