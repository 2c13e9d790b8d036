/*
 * Builds a grid of color-picker rows from the info list, spreading the work across frames, and
 * provides editor helpers that fill the list in bulk. Load starts Load_Cor, which finds or creates
 * rows in the same way as Optim_Make and lays out the grid once up front. It then configures the
 * rows, waiting for the end of a frame before every eighth one. Each enabled row gets its sprite,
 * color, type and lock item, and Up and Down rows are added to PainterGame.Instance's colorsUP or
 * colorsDown lists. Rows beyond the end of info are hidden, and then layout and scroll reset run
 * again.
 */
using UnityEngine;
using System.Collections;
using Pet;
using System.Collections.Generic;

public class Optim_Mode3 : Optim_Par
{
	[Header("INFO")]
	public List<OptimItemInfo_Mode3> info;

	[Header("For Editor")]
	public Color[] fe_colorsArray;

	public override void Load ()
	{
		// Returns at once while the rows are filled over several frames, so the grid is not
		// complete when Load returns.
		StartCoroutine (Load_Cor ());
	}

	IEnumerator Load_Cor ()
	{
		FindAllItemsOnScene ();
		if (info.Count > sceneObjects.Count)
		{
			CreateMoreObjects (info.Count - sceneObjects.Count);
		}

		// Layout and scroll reset run here before the frame-spread loop and run again after it.
		SetGridSettings (gridItems, gridItemsSettings);
		RepositionScrollView ();



		for (int i = 0; i < sceneObjects.Count; i++)
		{
			if (i < info.Count)
			{
				// Pauses at rows 1, 9, 17 and so on: with 20 entries the loop yields three times,
				// re-enabling the grid before each wait.
				if (i % 8 == 1)
				{
					gridItems.enabled = true;
					yield return new WaitForEndOfFrame ();
				}


				if (!info [i].IsEnableItem)
				{
					sceneObjects [i].gameObject.SetActive (false);
				}
				else
				{
					sceneObjects [i].gameObject.SetActive (true);

					UI2DSprite spr = (sceneObjects [i] as OptimPref_Mode3).ui2dSprite;
					if (!string.IsNullOrEmpty (info [i].customPath))
					{
						spr.sprite2D = ResourcesLoader.LoadSprite (info [i].customPath);
					}
					else if (!string.IsNullOrEmpty (info [i].nameSprite))
					{
						spr.sprite2D = ResourcesLoader.LoadSprite (resourceSpritesPath+info [i].nameSprite);
					}
					if (itemsSizeX != 0 && itemsSizeY != 0)
					{
						spr.width = itemsSizeX;
						spr.height = itemsSizeY;
					}


					Mode3_SelectColor m3 = (sceneObjects [i] as OptimPref_Mode3).mode3_SelectColor;
					m3.color = info [i].color;
					m3.type = info [i].type;
					// UpdateColor is called only after both color and type are set.
					m3.UpdateColor ();

					// Rows whose type is Additional are added to neither PainterGame list.
					if (m3.type == Mode3_SelectColor_Type.Up)
					{
						PainterGame.Instance.colorsUP.Add (m3);
					}
					else if (m3.type == Mode3_SelectColor_Type.Down)
					{
						PainterGame.Instance.colorsDown.Add (m3);
					}


					// The lock item is configured as in Optim_Make: shared categoryName plus
					// per-entry fields, then InitLockItem.
					CustomCurrencyLI lock_item = (sceneObjects [i] as OptimPref_Mode3).lockItem;
					if (info [i].IsEnableLockItem)
					{
						lock_item.gameObject.SetActive (true);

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
				// Rows with no matching entry are hidden but kept for later reuse.
				sceneObjects [i].gameObject.SetActive (false);
			}
		}



		SetGridSettings (gridItems, gridItemsSettings);
		RepositionScrollView ();

		// Frees sprites and other assets that are no longer referenced.
		Resources.UnloadUnusedAssets ();
	}

	[ContextMenu("Set_Sprites")]
	public void Set_Sprites ()
	{
		// A mismatch is only logged; null slots leave their entry's sprite unchanged.
		if (info.Count != fe_sprites.Length)
		{
			Debug.LogError ("Careful : Array sizes do not match");
		}

		for (int i = 0; i < fe_sprites.Length; i++)
		{
			if (fe_sprites [i] != null)
			{
				info [i].selectSprite = fe_sprites [i];
			}
		}
	}
	[ContextMenu("Set_LockItemIndex")]
	public void Set_LockItemIndex ()
	{
		// Makes lock indices consecutive from entry 0; for example, 7 gives 7, 8, 9.
		int currVal = info [0].itemIndex;
		for (int i = 1; i < info.Count; i++)
		{
			currVal++;
			info [i].itemIndex = currVal;
		}
	}
	[ContextMenu("Set_Prices_StartAndAdditional")]
	public void Set_Prices_StartAndAdditional ()
	{
		for (int i = 0; i < info.Count; i++)
		{
			// Gives entry i the price fe_startPrice + fe_additionalPrice * i; for example, 50 and
			// 25 give 50, 75, 100.
			info [i].price = fe_startPrice + fe_additionalPrice * i;
		}
	}
	[ContextMenu("Set_PricesFromArray")]
	public void Set_PricesFromArray ()
	{
		if (info.Count != fe_pricesArray.Length)
		{
			Debug.LogError ("Careful : Array sizes do not match");
		}

		for (int i = 0; i < fe_pricesArray.Length; i++)
		{
			// Prices that are zero or below are skipped, and the entry keeps its current price.
			if (fe_pricesArray [i] > 0)
			{
				info [i].price = fe_pricesArray [i];
			}
		}
	}
	[ContextMenu("Set_LockItemType_Simple")]
	public void Set_LockItemType_Simple ()
	{
		for (int i = 0; i < info.Count; i++)
		{
			info [i].typeLock = TypeOfLock.Simple;
		}
	}
	[ContextMenu("Set_LockItemType_Shop")]
	public void Set_LockItemType_Shop ()
	{
		for (int i = 0; i < info.Count; i++)
		{
			info [i].typeLock = TypeOfLock.Shop;
		}
	}


	[ContextMenu("Set_CurrencyType_Money")]
	public void Set_CurrencyType_Money ()
	{
		for (int i = 0; i < info.Count; i++)
		{
			info [i].currencyType = CurrencyType.Money;
		}
	}
	[ContextMenu("Set_CurrencyType_Crystals")]
	public void Set_CurrencyType_Crystals ()
	{
		for (int i = 0; i < info.Count; i++)
		{
			info [i].currencyType = CurrencyType.Crystals;
		}
	}

	[ContextMenu("Set_ColorsFromArray")]
	public void Set_ColorsFromArray ()
	{
		// Unlike prices, every slot is copied, including default colors; a mismatch is only
		// logged.
		if (info.Count!= fe_colorsArray.Length)
		{
			Debug.LogError ("Careful : Array sizes do not match");
		}

		for (int i = 0; i < fe_colorsArray.Length; i++)
		{
			info [i].color = fe_colorsArray [i];
		}
	}

	[ContextMenu("Set_AllColorsUp")]
	public void Set_AllColorsUp ()
	{
		// The loop length comes from fe_colorsArray, not from info: with 12 entries and 8 colors,
		// only entries 0 to 7 become Up.
		for (int i = 0; i < fe_colorsArray.Length; i++)
		{
			info [i].type = Mode3_SelectColor_Type.Up;
		}
	}

	[ContextMenu("Set_AllColorsDown")]
	public void Set_AllColorsDown ()
	{
		for (int i = 0; i < fe_colorsArray.Length; i++)
		{
			info [i].type = Mode3_SelectColor_Type.Down;
		}
	}

	[ContextMenu("Set_AllColorsAdditional")]
	public void Set_AllColorsAdditional ()
	{
		for (int i = 0; i < fe_colorsArray.Length; i++)
		{
			info [i].type = Mode3_SelectColor_Type.Additional;
		}
	}


	[ContextMenu("Set_SpriteNames")]
	public void Set_SpriteNames ()
	{
		for (int i = 0; i < info.Count; i++)
		{
			if (info [i].selectSprite != null)
			{
				// Records the sprite's asset name so that Load_Cor can load it from
				// resourceSpritesPath.
				info [i].nameSprite = info [i].selectSprite.name;
			}
		}
	}

	[ContextMenu("Set_DeleteAllSprites")]
	public void Set_DeleteAllSprites ()
	{
		for (int i = 0; i < info.Count; i++)
		{
			// Load_Cor reads only customPath and nameSprite, so clearing the references does not
			// affect loading.
			info [i].selectSprite = null;
		}
	}

	[ContextMenu("CheckAllSprites")]
	public void CheckAllSprites ()
	{
		// Unlike Optim_Make.CheckAllSprites, disabled entries are loaded too.
		for (int i = 0; i < info.Count; i++)
		{
			if (!string.IsNullOrEmpty (info [i].customPath))
			{
				ResourcesLoader.LoadSprite (info [i].customPath);
			}
			else 
			if (!string.IsNullOrEmpty (info [i].nameSprite))
			{
				ResourcesLoader.LoadSprite (resourceSpritesPath + info [i].nameSprite);
			}
		}
	}
}



/// <summary>
/// The color and type are copied into Mode3_SelectColor, and the type also decides which
/// PainterGame list the row joins.
/// </summary>
[System.Serializable]
public class OptimItemInfo_Mode3 : OptimItemInfo_Par
{
	[Header("OptimPref_Mode3.cs")]
	public Color color;
	public Mode3_SelectColor_Type type;
}
