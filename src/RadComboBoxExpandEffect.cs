namespace Telerik.WebControls
{
	/// <summary>
	/// Specifies the expand/collapse transition effect of the rad combo box
	/// </summary>
	public enum RadComboBoxExpandEffect
	{
		/// <summary>
		/// Values 0 to 16 index RadComboBoxPreRenderer.expandEffectStrings, so the order here must
		/// match that array.
		/// </summary>
		Barn = 0,
		Blinds = 1,
		Checkerboard = 2,
		Fade = 3,
		GradientWipe = 4,
		Inset = 5,
		Iris = 6,
		Pixelate = 7,
		RadialWipe = 8,
		RandomBars = 9,
		RandomDissolve = 10,
		Slide = 11,
		Spiral = 12,
		Stretch = 13,
		Strips = 14,
		Wheel = 15,
		ZigZag = 16,

		/// <summary>
		/// None is negative, so it indexes no filter and the pre-renderer writes no effect.
		/// </summary>
		None = -1
	}
}
