/*
 * Shared base for the grid list builders: it holds the grid, the prefab, the row list, the sprite
 * size and the editor fields, and supplies the steps subclasses run in Load. FindAllItemsOnScene
 * rebuilds sceneObjects from the grid's children, and CreateMoreObjects appends prefab copies.
 * SetGridSettings and RepositionScrollView lay out the grid and rewind the scroll view. LoadCor
 * delays Load until the end of the current frame.
 */
using UnityEngine;
using System.Collections;
using Pet;
using System.Collections.Generic;

public abstract class Optim_Par : MonoBehaviour
{
	public string categoryName;
	[Header("ResourceSpritesPath")]
	public string resourceSpritesPath;



	[Header("Objects On Scene")]
	public List<OptimPref_Par> sceneObjects;
	[Header("Scene Object Prefab")]
	public GameObject sceneObjectPrefab;
	[Header("Grid For Select Items")]
	public UIGrid gridItems;
	public UIGridSettings gridItemsSettings;
	public UIScrollView itemsScrollView;

	[Header("Sprite Size")]
	public int itemsSizeX;
	public int itemsSizeY;

	[Header("For Editor")]
	public Sprite[] fe_sprites;

	public int fe_startPrice;
	public int fe_additionalPrice;
	public int[] fe_pricesArray;

	public GameObject[] fe_oldObjects;

	public virtual void Load ()
	{
		
	}

	public void LoadCor ()
	{
		StartCoroutine (Load_Cor ());
	}

	/// <summary>
	/// This is private, so it stays separate from a subclass's own Load_Cor; the virtual Load call
	/// runs the subclass override.
	/// </summary>
	IEnumerator Load_Cor ()
	{
		yield return new WaitForEndOfFrame ();

		Load ();
	}

	public void RepositionScrollView ()
	{
		// Finds the nearest UIScrollView on the grid or its parents once and keeps it; if none is
		// found, the reset is skipped.
		if (itemsScrollView == null)
		{
			itemsScrollView = gridItems.transform.GetComponentInParent<UIScrollView> ();
		}
		if (itemsScrollView != null)
		{
			itemsScrollView.ResetPosition ();
		}
	}

	public virtual void FindAllItemsOnScene ()
	{
		sceneObjects.Clear ();

		OptimPref_Par temp;
		for (int i = 0; i < gridItems.transform.childCount; i++)
		{
			// Children without an OptimPref_Par are skipped and get no index in sceneObjects.
			temp = gridItems.transform.GetChild (i).GetComponent<OptimPref_Par> ();
			if (temp != null)
			{
				sceneObjects.Add (temp);
			}
		}
	}

	public virtual void CreateMoreObjects (int count)
	{
		GameObject tempGameObj;
		for (int i = 0; i < count; i++)
		{
			// Copies are parented to the grid, so a later FindAllItemsOnScene finds them as
			// children.
			tempGameObj = Instantiate (sceneObjectPrefab, gridItems.transform);
			sceneObjects.Add (tempGameObj.GetComponent<OptimPref_Par> ());
		}
	}

	public virtual int GetCountEnableItems ()
	{
		int count = 0;
		for (int i = 0; i < sceneObjects.Count; i++)
		{
			// Counts rows whose own active flag is set, whatever the state of their parents.
			if (sceneObjects [i].gameObject.activeSelf)
			{
				count++;
			}
		}
		return count;
	}



	public static void SetGridSettings (UIGrid grid, UIGridSettings settings)
	{
		// Applies the stored position, arrangement, cell size and per-line limit, then enables the
		// grid.
		grid.transform.localPosition = settings.positionGrid;
		grid.arrangement = settings.arrangement;
		grid.cellWidth = settings.cellWidth;
		grid.cellHeight = settings.cellHeight;
		grid.maxPerLine = settings.rowLimit;
		grid.enabled = true;
	}
}

[System.Serializable]
public class UIGridSettings
{
	public Vector3 positionGrid;
	public UIGrid.Arrangement arrangement;
	public float cellWidth;
	public float cellHeight;
	/// <summary>
	/// Copied into the grid's maxPerLine.
	/// </summary>
	public int rowLimit = 2;
}

[System.Serializable]
public class OptimItemInfo_Par
{
	[Header("Enable")]
	public bool IsEnableItem;

	[Header("UI2dSprite")]
	public Sprite selectSprite;
	public string nameSprite;

	public string customPath;


	[Header("LockItem.cs")]
	public bool IsEnableLockItem = true;
	public TypeOfLock typeLock = TypeOfLock.Shop;
	public CurrencyType currencyType;
	public int itemIndex;
	public bool lockOnStart = true;
	public bool useGlobalLock;
	public int price = 100;
}
