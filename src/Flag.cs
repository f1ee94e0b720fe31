/// <summary>
/// On/off flags of a stage, one for each value of its enum below max.
/// </summary>
public class Flag<T>
{
	private bool[] flags;

	public Flag (T max)
	{
		flags = new bool[System.Convert.ToInt32 (max)];
	}
}
