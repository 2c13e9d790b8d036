using UnityEngine;

namespace Pet
{
	public enum Mode3_SelectColor_Type
	{
		Up,
		Down,
		Additional
	}

	/// <summary>
	/// Colour swatch filled by Optim_Mode3; it tints the UI2DSprite on its own object.
	/// </summary>
	public class Mode3_SelectColor : MonoBehaviour
	{
		public Color color;
		public Mode3_SelectColor_Type type;

		public void UpdateColor ()
		{
			GetComponent<UI2DSprite> ().color = color;
		}
	}
}
