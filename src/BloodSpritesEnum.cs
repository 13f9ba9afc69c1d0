/// <summary>
/// Holds the nested BloodSprites enum, which declares no values.
/// </summary>
public class BloodSpritesEnum {

	public enum BloodSprites
	{
	}
}
