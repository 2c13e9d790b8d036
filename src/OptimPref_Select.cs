/*
 * Holds one row's sprite, SelectLizun and lock-item references, like OptimPref_Make.
 */
using UnityEngine;
using Pet;

public class OptimPref_Select : OptimPref_Par
{
	public UI2DSprite ui2dSprite;
	public SelectLizun selectLizun;
	public CustomCurrencyLI lockItem;
}
