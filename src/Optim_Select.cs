/*
 * Optim_Select's Load makes the grid items match the info list by index. Entries past the end of
 * info, and entries that are not enabled, hide their object. An enabled entry gets its sprite, its
 * size, its SelectLizun NUM and its lock fields, and then InitLockItem decides whether the lock
 * shows. Load then applies the base class's grid settings and scroll reset. categoryName,
 * resourceSpritesPath and the item sizes come from the base fields, which the scene sets
 * beforehand.
 */
using UnityEngine;
using Pet;
using System.Collections.Generic;

/// <summary>
/// Fills SelectLizun buttons in the grid from info, as Optim_Make does for Mode4 buttons.
/// </summary>
public class Optim_Select : Optim_Par
{
	[Header("INFO")]
	public List<OptimItemInfo_Select> info;

	public override void Load ()
	{
		FindAllItemsOnScene ();
		// More objects are made only when info outgrows the scene. Surplus objects are kept and
		// hidden further down, not removed.
		if (info.Count > sceneObjects.Count)
		{
			CreateMoreObjects (info.Count - sceneObjects.Count);
		}

		for (int i = 0; i < sceneObjects.Count; i++)
		{
			if (i < info.Count)
			{
				if (!info [i].IsEnableItem)
				{
					sceneObjects [i].gameObject.SetActive (false);
				}
				else
				{
					sceneObjects [i].gameObject.SetActive (true);

					UI2DSprite spr = (sceneObjects [i] as OptimPref_Select).ui2dSprite;
					// customPath is a full Resources path and wins over nameSprite. nameSprite is
					// appended to resourceSpritesPath, so "Sprites/" plus "item2" loads
					// "Sprites/item2". With neither set, the sprite keeps whatever it had.
					if (!string.IsNullOrEmpty (info [i].customPath))
					{
						spr.sprite2D = ResourcesLoader.LoadSprite (info [i].customPath);
					}
					else if (!string.IsNullOrEmpty (info [i].nameSprite))
					{
						spr.sprite2D = ResourcesLoader.LoadSprite (resourceSpritesPath+info [i].nameSprite);
					}
					// A zero in either size leaves the sprite's size as it was.
					if (itemsSizeX != 0 && itemsSizeY != 0)
					{
						spr.width = itemsSizeX;
						spr.height = itemsSizeY;
					}


					SelectLizun selectLizun = (sceneObjects [i] as OptimPref_Select).selectLizun;
					selectLizun.NUM = info [i].NUM;

					CustomCurrencyLI lock_item = (sceneObjects [i] as OptimPref_Select).lockItem;
					if (info [i].IsEnableLockItem)
					{
						lock_item.gameObject.SetActive (true);

						// Every field is set before InitLockItem, which builds its PlayerPrefs key
						// from categoryName or the global prefix plus itemIndex and reads
						// lockOnStart.
						lock_item.categoryName = categoryName;
						lock_item.typeLock = info [i].typeLock;
						lock_item.currencyType = info [i].currencyType;
						lock_item.lockOnStart = info [i].lockOnStart;
						lock_item.useGlobalLock = info [i].useGlobalLock;
						lock_item.itemIndex = info [i].itemIndex;
						lock_item.price = info [i].price;
						lock_item.InitLockItem ();
					}
					else
					{
						lock_item.gameObject.SetActive (false);
					}
				}
			}
			else
			{
				sceneObjects [i].gameObject.SetActive (false);
			}
		}

		SetGridSettings (gridItems, gridItemsSettings);
		RepositionScrollView ();

		Resources.UnloadUnusedAssets ();
	}
}

[System.Serializable]
public class OptimItemInfo_Select : OptimItemInfo_Par
{
	[Header("SelectLizun.cs")]
	public int NUM;
}
