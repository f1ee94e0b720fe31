using UnityEngine;

[System.Flags]
public enum tk2dTileFlags
{
	None = 0,
	
	/// <summary>
	/// Flag bits start at bit 24, so FlipX|Rot90 is 0x05000000.
	/// </summary>
	FlipX = 1<<24,
	FlipY = 1<<25,
	Rot90 = 1<<26,
}
