/*
 * Builds a grid of Mode4 button rows from the serialized info list and provides editor
 * context-menu helpers that fill that list in bulk. Load finds the OptimPref rows already under
 * the grid and instantiates extra prefab copies when info has more entries than there are rows. It
 * then walks every row: row i takes its sprite, Mode4_Button fields and lock-item settings from
 * info[i], and rows beyond the end of info are hidden. The helpers only write to info entries,
 * reading the fe_ fields inherited from Optim_Par, customPaths and the old objects; they never
 * change scene rows.
 */
using UnityEngine;
using Pet;
using System.Collections.Generic;

public class Optim_Make : Optim_Par
{
	[Header("INFO")]
	public List<OptimItemInfo_Make> info;

	[Header("For Editor")]
	public Mode4_TypeBtn fe_mode4Type;
	public bool fe_isNEAS;
	/// <summary>
	/// Read by Set_CustomPaths by position, so element i becomes entry i's customPath.
	/// </summary>
	public string[] customPaths;
	public override void Load ()
	{
		// Rebuilds sceneObjects from the grid's current children, including inactive ones, so rows
		// hidden earlier are reused instead of created again.
		FindAllItemsOnScene ();
		// Example: 10 entries and 7 rows create 3 prefab copies; with 5 entries nothing is created
		// and rows 5 and 6 are hidden further down.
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

					// The as-cast gives null for a row whose component is not OptimPref_Make, so
					// the grid must hold only this row type.
					UI2DSprite spr = (sceneObjects [i] as OptimPref_Make).ui2dSprite;
					// customPath wins and is used as a full resource path; otherwise nameSprite is
					// appended to resourceSpritesPath; when both are empty the row keeps whatever
					// sprite it already had.
					if (!string.IsNullOrEmpty (info [i].customPath))
					{
						spr.sprite2D = ResourcesLoader.LoadSprite (info [i].customPath);
					}
					else if (!string.IsNullOrEmpty (info [i].nameSprite))
					{
						spr.sprite2D = ResourcesLoader.LoadSprite (resourceSpritesPath+info [i].nameSprite);
					}

					// The size is applied only when both dimensions are non-zero; otherwise the
					// sprite keeps its prefab size.
					if (itemsSizeX != 0 && itemsSizeY != 0)
					{
						spr.width = itemsSizeX;
						spr.height = itemsSizeY;
					}



					Mode4_Button mode4Btn = (sceneObjects [i] as OptimPref_Make).mode4Button;
					mode4Btn.type = info [i].type;
					mode4Btn.NUM = info [i].NUM;
					mode4Btn.settingsNum = info [i].settingsNum;
					mode4Btn.isNeedEnableAdditionalSettings = info [i].isNeedEnableAdditionalSettings;

					// The lock item gets the shared categoryName plus this entry's settings, and
					// InitLockItem runs only after every field is assigned.
					CustomCurrencyLI lock_item = (sceneObjects [i] as OptimPref_Make).lockItem;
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
				sceneObjects [i].gameObject.SetActive (false);
			}
		}



		// Grid layout is reapplied and the scroll view rewound once all rows have been shown or
		// hidden.
		SetGridSettings (gridItems, gridItemsSettings);
		RepositionScrollView ();

		// Frees assets that are no longer referenced, such as sprites that were replaced on reused
		// rows.
		Resources.UnloadUnusedAssets ();
	}

	[ContextMenu("Set_Sprites")]
	public void Set_Sprites ()
	{
		// A size mismatch is only logged; the loop still runs over fe_sprites, and a null slot
		// leaves its entry's sprite unchanged.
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
	[ContextMenu("Set_NUM")]
	public void Set_NUM ()
	{
		// Numbers entries consecutively starting from info[0].NUM, which itself stays unchanged: a
		// first NUM of 5 gives 5, 6, 7 and so on.
		int currNUM = info [0].NUM;
		for (int i = 1; i < info.Count; i++)
		{
			currNUM++;
			info [i].NUM = currNUM;
		}
	}
	[ContextMenu("Set_NUM_Inverse")]
	public void Set_NUM_Inverse ()
	{
		// Counts downward instead, so a first NUM of 5 gives 5, 4, 3 and so on.
		int currNUM = info [0].NUM;
		for (int i = 1; i < info.Count; i++)
		{
			currNUM--;
			info [i].NUM = currNUM;
		}
	}

	[ContextMenu("Set_IsNEAS")]
	public void Set_IsNEAS ()
	{
		for (int i = 0; i < info.Count; i++)
		{
			info [i].isNeedEnableAdditionalSettings = fe_isNEAS;
		}
	}

	[ContextMenu("Set_settingsNum")]
	public void Set_settingsNum ()
	{
		// Uses the same step-by-one numbering for settingsNum, seeded from entry 0.
		int currVal = info [0].settingsNum;
		for (int i = 1; i < info.Count; i++)
		{
			currVal++;
			info [i].settingsNum = currVal;
		}
	}


	[ContextMenu("Set_Mode4Type")]
	public void Set_Mode4Type ()
	{
		for (int i = 0; i < info.Count; i++)
		{
			info [i].type = fe_mode4Type;
		}
	}

	[ContextMenu("Set_LockItemIndex")]
	public void Set_LockItemIndex ()
	{
		// Makes lock item indices consecutive from info[0].itemIndex; for example, 20 gives 20,
		// 21, 22.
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
			// Builds a linear price ramp: a start of 100 and an additional 50 give 100, 150, 200
			// and so on.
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
			// Slots that are zero or negative keep the entry's current price.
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


	[ContextMenu("Set_CopySettingsFromOldObjects")]
	public void Set_TryCopySettingsFromOldObjects ()
	{
		// On a count mismatch the whole list is replaced by default entries, one per old object,
		// and all earlier settings are lost; when the counts are equal, existing entries are
		// overwritten in place.
		if (info.Count != fe_oldObjects.Length)
		{
			info = new List<OptimItemInfo_Make> ();
			for (int i = 0; i < fe_oldObjects.Length; i++)
			{
				info.Add (new OptimItemInfo_Make ());
			}
		}


		for (int i = 0; i < fe_oldObjects.Length; i++)
		{
			if (i >= info.Count)
				break;
			
			// A null old object leaves its entry as it was, which after a rebuild means default
			// values.
			if (fe_oldObjects [i] != null)
			{
				// activeSelf reads the object's own active flag and ignores whether its parents
				// are active.
				info [i].IsEnableItem = fe_oldObjects [i].activeSelf;

				UI2DSprite ui2d = fe_oldObjects [i].GetComponent<UI2DSprite> ();
				if (ui2d != null)
				{
					info [i].selectSprite = ui2d.sprite2D;
				}


				Mode4_Button mode4_btn = fe_oldObjects [i].GetComponent<Mode4_Button> ();
				if (mode4_btn != null)
				{
					info [i].type = mode4_btn.type;
					info [i].NUM = mode4_btn.NUM;
					info [i].settingsNum = mode4_btn.settingsNum;
					info [i].isNeedEnableAdditionalSettings = mode4_btn.isNeedEnableAdditionalSettings;
				}
				else
				{
					Debug.LogError ("Mode4_Button  Dont found");
				}





				// Searches the object and its children, including inactive ones, so a hidden lock
				// item is still found and its hidden state is copied into IsEnableLockItem.
				CustomCurrencyLI comp_lockItem = fe_oldObjects [i].GetComponentInChildren<CustomCurrencyLI> (true);
				if (comp_lockItem != null)
				{
					info [i].IsEnableLockItem = comp_lockItem.gameObject.activeSelf;
					info [i].typeLock = comp_lockItem.typeLock;
					info [i].itemIndex = comp_lockItem.itemIndex;
					info [i].lockOnStart = comp_lockItem.lockOnStart;
					info [i].useGlobalLock = comp_lockItem.useGlobalLock;
					info [i].price = comp_lockItem.price;
				}
				else
				{
					// When no lock item is found, the row's lock is disabled.
					info [i].IsEnableLockItem = false;
					Debug.Log ("LockItem  Dont found");
				}
			}
		}
	}


	[ContextMenu("Set_SpriteNames")]
	public void Set_SpriteNames ()
	{
		for (int i = 0; i < info.Count; i++)
		{
			if (info [i].selectSprite != null)
			{
				// Stores the asset name so that Load can find the sprite under
				// resourceSpritesPath; entries without a sprite keep their old name.
				info [i].nameSprite = info [i].selectSprite.name;
			}
		}
	}
	[ContextMenu("Set_CustomPaths")]
	public void Set_CustomPaths ()
	{
		for (int i = 0; i < info.Count; i++)
		{
			// customPaths must have at least info.Count elements.
			info [i].customPath = customPaths [i];
		}
	}
	[ContextMenu("Set_DeleteAllSprites")]
	public void Set_DeleteAllSprites ()
	{
		// Load reads only customPath and nameSprite, so running Set_SpriteNames first keeps the
		// names after the references are cleared.
		for (int i = 0; i < info.Count; i++)
		{
			info [i].selectSprite = null;
		}
	}
	[ContextMenu("CheckAllSprites")]
	public void CheckAllSprites ()
	{
		// Loads each enabled entry's sprite with the same path rule Load uses and discards the
		// result; disabled entries are skipped.
		for (int i = 0; i < info.Count; i++)
		{
			if (!info [i].IsEnableItem)
				continue;

			if (!string.IsNullOrEmpty (info [i].customPath))
			{
				ResourcesLoader.LoadSprite (info [i].customPath);
			}
			else if (!string.IsNullOrEmpty (info [i].nameSprite))
			{
				ResourcesLoader.LoadSprite (resourceSpritesPath + info [i].nameSprite);
			}
		}
	}
}

/// <summary>
/// Per-row values that Load copies into Mode4_Button.
/// </summary>
[System.Serializable]
public class OptimItemInfo_Make : OptimItemInfo_Par
{
	[Header("Make.cs")]
	public Mode4_TypeBtn type;
	public int NUM;
	public int settingsNum;
	public bool isNeedEnableAdditionalSettings;
}
