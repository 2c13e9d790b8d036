// The start: does the engine's part for the three lists (builds their scenes as a scene file and the
// inspector would hold them, calls a few editor tools as the context menu would, runs the frames)
// and prints what the grids show.
using System;
using UnityEngine;
using Pet;

public static class Example
{
	// A scroll view with the grid under it, an inactive prefab with its sprite and a lock child,
	// and the list pointing at them; wire sets the prefab script's fields as the inspector would.
	public static T Scene<T, P> (string category, Action<P, UI2DSprite, CustomCurrencyLI> wire) where T : Optim_Par where P : OptimPref_Par
	{
		// The grid is parented to the scroll view, so the view can be reached and checked through
		// gridItems.transform.parent.
		GameObject view = new GameObject (category + " view");
		view.AddComponent<UIScrollView> ();
		GameObject grid = new GameObject (category + " grid");
		grid.transform.SetParent (view.transform);
		GameObject prefab = new GameObject (category + " item");
		// The prefab is inactive and never placed under the grid, so the engine loop skips it and
		// the grid lays out only the items made from it.
		prefab.SetActive (false);
		GameObject lockObject = new GameObject ("lock");
		lockObject.transform.SetParent (prefab.transform);
		// The sprite and lock components are added before wire runs. wire only links them into the
		// prefab script's fields and adds the list's own button component.
		wire (prefab.AddComponent<P> (), prefab.AddComponent<UI2DSprite> (), lockObject.AddComponent<CustomCurrencyLI> ());

		T list = new GameObject (category).AddComponent<T> ();
		list.categoryName = category;
		list.resourceSpritesPath = "Sprites/";
		// Both sizes are nonzero, so Load resizes every enabled sprite to 64 by 48.
		list.itemsSizeX = 64;
		list.itemsSizeY = 48;
		// The tests expect three shown items to a row in cells 70 wide and 50 high: the second
		// shown item at 70,0 and the third at 140,0.
		list.gridItemsSettings.cellWidth = 70;
		list.gridItemsSettings.cellHeight = 50;
		list.gridItemsSettings.rowLimit = 3;
		list.gridItems = grid.AddComponent<UIGrid> ();
		list.sceneObjectPrefab = prefab;
		return list;
	}

	static void Main ()
	{
		Optim_Make make = Scene<Optim_Make, OptimPref_Make> ("make", (pref, sprite, lockItem) =>
		{
			pref.ui2dSprite = sprite;
			pref.mode4Button = pref.gameObject.AddComponent<Mode4_Button> ();
			pref.lockItem = lockItem;
		});
		// The five entries cover: a plain item numbered from 10; one needing additional settings;
		// a disabled one; one with a custom path and no lock; and one naming a sprite that has no
		// file.
		make.info.Add (new OptimItemInfo_Make { IsEnableItem = true, nameSprite = "item1", NUM = 10, settingsNum = 3 });
		make.info.Add (new OptimItemInfo_Make { IsEnableItem = true, nameSprite = "item2", isNeedEnableAdditionalSettings = true });
		make.info.Add (new OptimItemInfo_Make { nameSprite = "item1" });
		make.info.Add (new OptimItemInfo_Make { IsEnableItem = true, customPath = "Sprites/Custom/star", IsEnableLockItem = false });
		make.info.Add (new OptimItemInfo_Make { IsEnableItem = true, nameSprite = "nofile" });
		make.fe_startPrice = 100;
		make.fe_additionalPrice = 50;
		// These run as the context menu would. Each tool counts on from the first entry: NUM 10 to
		// 14, lock indices 0 to 4, and prices 100, 150, 200, 250, 300.
		make.Set_NUM ();
		make.Set_LockItemIndex ();
		make.Set_Prices_StartAndAdditional ();

		// The painter is made first, so its Instance exists to collect the Up and Down swatches
		// that the Mode3 list registers.
		new GameObject ("painter").AddComponent<PainterGame> ();
		Optim_Mode3 mode3 = Scene<Optim_Mode3, OptimPref_Mode3> ("mode3", (pref, sprite, lockItem) =>
		{
			pref.ui2dSprite = sprite;
			pref.mode3_SelectColor = pref.gameObject.AddComponent<Mode3_SelectColor> ();
			pref.lockItem = lockItem;
		});
		// Swatch i gets the colour (i/9, 0.5, 1 − i/9): i = 0 gives 0/0.5/1 and i = 9 gives
		// 1/0.5/0. lockOnStart is false for swatches 0 and 1, so their locks stay hidden.
		mode3.fe_colorsArray = new Color [10];
		for (int i = 0; i < 10; i++)
		{
			mode3.info.Add (new OptimItemInfo_Mode3 { IsEnableItem = true, nameSprite = "swatch", itemIndex = i, lockOnStart = i > 1 });
			mode3.fe_colorsArray [i] = new Color (i / 9f, 0.5f, 1 - i / 9f, 1);
		}
		mode3.Set_ColorsFromArray ();
		mode3.Set_AllColorsUp ();
		// The types change after Set_AllColorsUp, so swatches 0 to 7 stay Up, 8 is Down and 9 is
		// Additional.
		mode3.info [8].type = Mode3_SelectColor_Type.Down;
		mode3.info [9].type = Mode3_SelectColor_Type.Additional;

		Optim_Select select = Scene<Optim_Select, OptimPref_Select> ("select", (pref, sprite, lockItem) =>
		{
			pref.ui2dSprite = sprite;
			pref.selectLizun = pref.gameObject.AddComponent<SelectLizun> ();
			pref.lockItem = lockItem;
		});
		select.info.Add (new OptimItemInfo_Select { IsEnableItem = true, nameSprite = "item2", NUM = 4 });
		select.info.Add (new OptimItemInfo_Select { IsEnableItem = true, nameSprite = "item1", NUM = 7, itemIndex = 1 });

		// Each LoadCor starts a coroutine. The loop then runs frames until one begins with no
		// coroutine waiting; those frames also run the grids' layout updates.
		make.LoadCor ();
		mode3.LoadCor ();
		select.LoadCor ();
		while (EngineLoop.RunFrame ())
		{
		}

		foreach (Optim_Par list in new Optim_Par [] { make, mode3, select })
		{
			Console.WriteLine (list.categoryName + ":");
			// Hidden items are still children of the grid, so they are listed too, with their
			// active flag.
			for (int i = 0; i < list.gridItems.transform.childCount; i++)
			{
				Transform item = list.gridItems.transform.GetChild (i);
				UI2DSprite sprite = item.GetComponent<UI2DSprite> ();
				Mode4_Button mode4 = item.GetComponent<Mode4_Button> ();
				Mode3_SelectColor swatch = item.GetComponent<Mode3_SelectColor> ();
				// The button kind is picked by which component the item carries; an item with
				// neither a Mode4 nor a colour component is read as a Select item.
				string button = mode4 != null ? "type " + mode4.type + " NUM " + mode4.NUM + " settingsNum " + mode4.settingsNum
					: swatch != null ? "colour " + swatch.color.r + "/" + swatch.color.g + "/" + swatch.color.b + " " + swatch.type
					: "NUM " + item.GetComponent<SelectLizun> ().NUM;
				// With includeInactive false, a lock that InitLockItem deactivated is not found
				// and prints as hidden.
				Console.WriteLine ("  active " + item.gameObject.activeSelf + ", sprite " + (sprite.sprite2D == null ? "none" : sprite.sprite2D.name)
					+ ", " + sprite.width + "x" + sprite.height + ", at " + item.localPosition.x + "," + item.localPosition.y
					+ ", " + button + ", lock " + (item.gameObject.GetComponentInChildren<CustomCurrencyLI> (false) != null ? "shows" : "hidden"));
			}
			Console.WriteLine ("  shown: " + list.GetCountEnableItems ());
		}
		Console.WriteLine ("colorsUP " + PainterGame.Instance.colorsUP.Count + ", colorsDown " + PainterGame.Instance.colorsDown.Count);

		// This moves make's entries from index 3. The count of 5 reaches only the two that exist,
		// so make keeps 3 and make 2 gets 2.
		OptimTransfer_make transfer = new GameObject ("transfer").AddComponent<OptimTransfer_make> ();
		transfer.optimFrom = make;
		transfer.optimTo = new GameObject ("make 2").AddComponent<Optim_Make> ();
		transfer.removeOld = true;
		transfer.indexFrom = 3;
		transfer.countItems = 5;
		transfer.Transfer ();
		Console.WriteLine ("transfer: make " + make.info.Count + ", make 2 " + transfer.optimTo.info.Count);
	}
}
