/*
 * Holds one row's sprite, Mode4_Button and lock item, which Optim_Make.Load fills.
 */
using UnityEngine;
using Pet;

public class OptimPref_Make : OptimPref_Par
{
	public UI2DSprite ui2dSprite;
	public Mode4_Button mode4Button;
	public CustomCurrencyLI lockItem;
}
