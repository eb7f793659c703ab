namespace UnityStandardAssets.ImageEffects
{

	/// <summary>
	/// Bloom blend choice with two values: Screen is 0 and Add is 1.
	/// </summary>
	public enum BloomScreenBlendMode
	{
		Screen = 0,
		Add = 1,  
	}
}
