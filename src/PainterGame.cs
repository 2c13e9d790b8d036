using UnityEngine;
using System.Collections.Generic;

namespace Pet
{
	/// <summary>
	/// Holds the Up and Down swatches that Optim_Mode3 registers.
	/// </summary>
	public class PainterGame : MonoBehaviour
	{
		public static PainterGame Instance;

		public List<Mode3_SelectColor> colorsUP;
		public List<Mode3_SelectColor> colorsDown;

		void Awake ()
		{
			Instance = this;
		}
	}
}
