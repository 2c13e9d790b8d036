/*
 * Holds one row's sprite, color selector and lock item, which Optim_Mode3 fills.
 */
using UnityEngine;
using Pet;

public class OptimPref_Mode3 : OptimPref_Par
{
	public UI2DSprite ui2dSprite;
	public Mode3_SelectColor mode3_SelectColor;
	public CustomCurrencyLI lockItem;
}
