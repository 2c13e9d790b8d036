/*
 * xUnit tests build the project's lists on the stub engine and check two things: what Load leaves
 * in the grid once frames have run, and what each editor tool does to the info lists. Scenes come
 * from Example.Scene. Frames runs the loop until no coroutine waits, and Errors captures standard
 * error so that logged messages can be checked. Engine state persists across tests, including
 * PlayerPrefs, the frame loop's object list and PainterGame.Instance, which is why the tests run
 * one at a time.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Pet;
using Xunit;

// The engine's state (frame loop, PlayerPrefs, PainterGame.Instance, standard error) is shared.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class OptimTests
{
	/// <summary>
	/// This is a bare list with no grid, prefab or sprite path, which is enough for tools that
	/// touch only info and the tool fields.
	/// </summary>
	static T List<T> () where T : Optim_Par
	{
		return new GameObject ("list").AddComponent<T> ();
	}

	// A Make and a Mode3 list with count default entries each, for the editor tools.
	static (Optim_Make, Optim_Mode3) Lists (int count)
	{
		Optim_Make make = List<Optim_Make> ();
		Optim_Mode3 mode3 = List<Optim_Mode3> ();
		for (int i = 0; i < count; i++)
		{
			make.info.Add (new OptimItemInfo_Make ());
			mode3.info.Add (new OptimItemInfo_Mode3 ());
		}
		return (make, mode3);
	}

	/// <summary>
	/// RunFrame returns false once a frame starts with no coroutine waiting. Objects left from
	/// earlier tests are also updated in these frames.
	/// </summary>
	static void Frames ()
	{
		while (EngineLoop.RunFrame ())
		{
		}
	}

	/// <summary>
	/// Console.Error is swapped for a StringWriter while act runs, so text from the stub's
	/// Debug.LogError lands in the returned string.
	/// </summary>
	static string Errors (System.Action act)
	{
		TextWriter old = System.Console.Error;
		StringWriter errors = new StringWriter ();
		System.Console.SetError (errors);
		act ();
		System.Console.SetError (old);
		return errors.ToString ();
	}

	/// <summary>
	/// With includeInactive false, a lock that InitLockItem deactivated counts as not showing.
	/// </summary>
	static bool LockShows (OptimPref_Par item)
	{
		return item.gameObject.GetComponentInChildren<CustomCurrencyLI> (false) != null;
	}

	[Fact]
	public void MakeFillsTheGridFromInfo ()
	{
		Optim_Make make = Example.Scene<Optim_Make, OptimPref_Make> ("make", (pref, sprite, lockItem) =>
		{
			pref.ui2dSprite = sprite;
			pref.mode4Button = pref.gameObject.AddComponent<Mode4_Button> ();
			pref.lockItem = lockItem;
		});
		// One item already sits in the grid, and the test expects four children for four entries,
		// so that item is reused.
		UnityEngine.Object.Instantiate (make.sceneObjectPrefab, make.gridItems.transform);
		// The scroll view is moved off zero so that the reset by Load can be seen.
		make.gridItems.transform.parent.localPosition = new Vector3 (5, 5, 0);
		// Entry 0 has both a name and a custom path; the expected sprite "star" shows that
		// customPath wins.
		make.info.Add (new OptimItemInfo_Make { IsEnableItem = true, nameSprite = "item1", customPath = "Sprites/Custom/star", type = (Mode4_TypeBtn) 2, NUM = 7, settingsNum = 3, isNeedEnableAdditionalSettings = true });
		make.info.Add (new OptimItemInfo_Make { nameSprite = "item1" });
		// With lockOnStart false the lock hides whatever is saved. The last entry has no sprite
		// name or path and its lock is turned off.
		make.info.Add (new OptimItemInfo_Make { IsEnableItem = true, nameSprite = "item2", lockOnStart = false });
		make.info.Add (new OptimItemInfo_Make { IsEnableItem = true, IsEnableLockItem = false });

		make.LoadCor ();
		Frames ();

		Assert.Equal (4, make.gridItems.transform.childCount);
		OptimPref_Make first = (OptimPref_Make) make.sceneObjects [0];
		Mode4_Button button = first.mode4Button;
		Assert.Equal (("star", 64, 48), (first.ui2dSprite.sprite2D.name, first.ui2dSprite.width, first.ui2dSprite.height));
		Assert.Equal (((Mode4_TypeBtn) 2, 7, 3, true), (button.type, button.NUM, button.settingsNum, button.isNeedEnableAdditionalSettings));
		Assert.True (LockShows (first));
		Assert.False (make.sceneObjects [1].gameObject.activeSelf);
		Assert.Equal ("item2", ((OptimPref_Make) make.sceneObjects [2]).ui2dSprite.sprite2D.name);
		Assert.False (LockShows (make.sceneObjects [2]));
		Assert.False (LockShows (make.sceneObjects [3]));
		Assert.Null (((OptimPref_Make) make.sceneObjects [3]).ui2dSprite.sprite2D);
		// The hidden entry takes no cell: three to a row, 70 by 50.
		Assert.Equal (new Vector3 (70, 0, 0), make.sceneObjects [2].transform.localPosition);
		Assert.Equal (new Vector3 (140, 0, 0), make.sceneObjects [3].transform.localPosition);
		Assert.Equal (Vector3.zero, make.gridItems.transform.parent.localPosition);
		Assert.Equal (3, make.GetCountEnableItems ());

		// After two entries are dropped and Load runs again, all four objects stay but only the
		// first is shown.
		make.info.RemoveRange (2, 2);
		make.Load ();
		Assert.Equal (4, make.sceneObjects.Count);
		Assert.Equal (1, make.GetCountEnableItems ());
	}

	[Fact]
	public void Mode3FillsSwatchesOverFramesAndRegistersThem ()
	{
		new GameObject ("painter").AddComponent<PainterGame> ();
		Optim_Mode3 mode3 = Example.Scene<Optim_Mode3, OptimPref_Mode3> ("mode3", (pref, sprite, lockItem) =>
		{
			pref.ui2dSprite = sprite;
			pref.mode3_SelectColor = pref.gameObject.AddComponent<Mode3_SelectColor> ();
			pref.lockItem = lockItem;
		});
		for (int i = 0; i < 10; i++)
		{
			// Entry 0 is Additional, even indices are Up and odd ones Down: 2, 4, 6, 8 make 4 Up
			// and 1, 3, 5, 7, 9 make 5 Down, the counts checked below.
			Mode3_SelectColor_Type type = i == 0 ? Mode3_SelectColor_Type.Additional : i % 2 == 0 ? Mode3_SelectColor_Type.Up : Mode3_SelectColor_Type.Down;
			mode3.info.Add (new OptimItemInfo_Mode3 { IsEnableItem = true, color = new Color (i, 0, 0, 1), type = type });
		}

		mode3.LoadCor ();
		// The count is checked after exactly two frames, and 9 of the 10 are expected there.
		// Frames then runs the rest.
		EngineLoop.RunFrame ();
		EngineLoop.RunFrame ();
		Assert.Equal (9, mode3.GetCountEnableItems ());
		Frames ();

		for (int i = 0; i < 10; i++)
		{
			OptimPref_Mode3 item = (OptimPref_Mode3) mode3.sceneObjects [i];
			// For every entry, the colour reaches the sprite's tint and the type reaches the
			// swatch.
			Assert.Equal ((new Color (i, 0, 0, 1), mode3.info [i].type), (item.ui2dSprite.color, item.mode3_SelectColor.type));
		}
		Assert.Equal ((4, 5), (PainterGame.Instance.colorsUP.Count, PainterGame.Instance.colorsDown.Count));
		Mode3_SelectColor additional = ((OptimPref_Mode3) mode3.sceneObjects [0]).mode3_SelectColor;
		// An Additional swatch is registered in neither list.
		Assert.DoesNotContain (additional, PainterGame.Instance.colorsUP);
		Assert.DoesNotContain (additional, PainterGame.Instance.colorsDown);
	}

	[Fact]
	public void SelectFillsSelectionButtons ()
	{
		Optim_Select select = Example.Scene<Optim_Select, OptimPref_Select> ("select", (pref, sprite, lockItem) =>
		{
			pref.ui2dSprite = sprite;
			pref.selectLizun = pref.gameObject.AddComponent<SelectLizun> ();
			pref.lockItem = lockItem;
		});
		select.info.Add (new OptimItemInfo_Select { IsEnableItem = true, nameSprite = "item2", NUM = 4 });
		select.info.Add (new OptimItemInfo_Select { IsEnableItem = true, customPath = "Sprites/Custom/star", NUM = 9, lockOnStart = false });

		select.LoadCor ();
		Frames ();

		OptimPref_Select first = (OptimPref_Select) select.sceneObjects [0];
		OptimPref_Select second = (OptimPref_Select) select.sceneObjects [1];
		Assert.Equal ((4, "item2", true), (first.selectLizun.NUM, first.ui2dSprite.sprite2D.name, LockShows (first)));
		Assert.Equal ((9, "star", false), (second.selectLizun.NUM, second.ui2dSprite.sprite2D.name, LockShows (second)));
		// The second item sits one 70-wide cell right of the first.
		Assert.Equal (new Vector3 (70, 0, 0), second.transform.localPosition);
	}

	[Fact]
	public void TransferMovesOrCopiesUpToTheEnd ()
	{
		// Entries 0 to 3 are moved from index 2 with a count of 5. Only the two that exist move,
		// and removeOld takes them out of the source.
		OptimTransfer_make make = new GameObject ("transfer").AddComponent<OptimTransfer_make> ();
		make.optimFrom = List<Optim_Make> ();
		make.optimTo = List<Optim_Make> ();
		for (int i = 0; i < 4; i++)
		{
			make.optimFrom.info.Add (new OptimItemInfo_Make { NUM = i });
		}
		make.removeOld = true;
		make.indexFrom = 2;
		make.countItems = 5;
		make.Transfer ();
		Assert.Equal (new [] { 0, 1 }, make.optimFrom.info.ConvertAll (info => info.NUM));
		Assert.Equal (new [] { 2, 3 }, make.optimTo.info.ConvertAll (info => info.NUM));

		OptimTransfer_select select = new GameObject ("transfer").AddComponent<OptimTransfer_select> ();
		select.optimFrom = List<Optim_Select> ();
		select.optimTo = List<Optim_Select> ();
		select.optimFrom.info.Add (new OptimItemInfo_Select ());
		select.optimFrom.info.Add (new OptimItemInfo_Select ());
		// removeOld and indexFrom are not set, so one entry is copied and the source keeps both;
		// Assert.Same shows the same object sits in both lists.
		select.countItems = 1;
		select.Transfer ();
		Assert.Equal (2, select.optimFrom.info.Count);
		Assert.Same (select.optimFrom.info [0], Assert.Single (select.optimTo.info));
	}

	[Fact]
	public void NumberingToolsCountOnFromTheFirstEntry ()
	{
		(Optim_Make make, Optim_Mode3 mode3) = Lists (3);
		// Each numbering tool overwrites the rest of the entries by counting on from the first
		// entry's value. Set_NUM gives 10, 11, 12, and Set_NUM_Inverse counts down to 10, 9, 8.
		make.info [0].NUM = 10;
		make.info [0].settingsNum = 3;
		make.info [0].itemIndex = mode3.info [0].itemIndex = 5;

		make.Set_NUM ();
		Assert.Equal (new [] { 10, 11, 12 }, make.info.ConvertAll (info => info.NUM));
		make.Set_NUM_Inverse ();
		Assert.Equal (new [] { 10, 9, 8 }, make.info.ConvertAll (info => info.NUM));
		make.Set_settingsNum ();
		Assert.Equal (new [] { 3, 4, 5 }, make.info.ConvertAll (info => info.settingsNum));
		make.Set_LockItemIndex ();
		mode3.Set_LockItemIndex ();
		Assert.Equal (new [] { 5, 6, 7 }, make.info.ConvertAll (info => info.itemIndex));
		Assert.Equal (new [] { 5, 6, 7 }, mode3.info.ConvertAll (info => info.itemIndex));
	}

	[Fact]
	public void PriceToolsSetStepsOrArrayEntries ()
	{
		(Optim_Make make, Optim_Mode3 mode3) = Lists (3);
		make.fe_startPrice = mode3.fe_startPrice = 100;
		make.fe_additionalPrice = mode3.fe_additionalPrice = 50;
		// A start of 100 and a step of 50 give 100, 150, 200 for three entries.
		make.Set_Prices_StartAndAdditional ();
		mode3.Set_Prices_StartAndAdditional ();
		Assert.Equal (new [] { 100, 150, 200 }, mode3.info.ConvertAll (info => info.price));

		// A zero keeps the old price.
		make.fe_pricesArray = mode3.fe_pricesArray = new [] { 0, 70 };
		// Two array values for three entries log a size mismatch, yet the first two are still
		// applied: 0 keeps 100, 70 replaces 150, and the third keeps 200.
		Assert.Contains ("Array sizes do not match", Errors (make.Set_PricesFromArray));
		Assert.Contains ("Array sizes do not match", Errors (mode3.Set_PricesFromArray));
		Assert.Equal (new [] { 100, 70, 200 }, make.info.ConvertAll (info => info.price));
		Assert.Equal (new [] { 100, 70, 200 }, mode3.info.ConvertAll (info => info.price));
	}

	[Fact]
	public void SetAllToolsSetEveryEntry ()
	{
		(Optim_Make make, Optim_Mode3 mode3) = Lists (2);
		// One list holding both kinds lets a single assertion check the base fields they share.
		List<OptimItemInfo_Par> all = new List<OptimItemInfo_Par> (make.info);
		all.AddRange (mode3.info);

		make.Set_LockItemType_Simple ();
		mode3.Set_LockItemType_Simple ();
		make.Set_CurrencyType_Crystals ();
		mode3.Set_CurrencyType_Crystals ();
		Assert.All (all, info => Assert.Equal ((TypeOfLock.Simple, CurrencyType.Crystals), (info.typeLock, info.currencyType)));
		make.Set_LockItemType_Shop ();
		mode3.Set_LockItemType_Shop ();
		make.Set_CurrencyType_Money ();
		mode3.Set_CurrencyType_Money ();
		Assert.All (all, info => Assert.Equal ((TypeOfLock.Shop, CurrencyType.Money), (info.typeLock, info.currencyType)));

		make.fe_isNEAS = true;
		// Mode4_TypeBtn declares no members, so a cast value stands in.
		make.fe_mode4Type = (Mode4_TypeBtn) 3;
		make.Set_IsNEAS ();
		make.Set_Mode4Type ();
		Assert.All (make.info, info => Assert.Equal (((Mode4_TypeBtn) 3, true), (info.type, info.isNeedEnableAdditionalSettings)));
	}

	[Fact]
	public void SpriteToolsFillNamesAndPathsAndCheckThem ()
	{
		Optim_Make make = List<Optim_Make> ();
		Optim_Mode3 mode3 = List<Optim_Mode3> ();
		make.resourceSpritesPath = mode3.resourceSpritesPath = "Sprites/";
		make.info.Add (new OptimItemInfo_Make { IsEnableItem = true, nameSprite = "item1" });
		make.info.Add (new OptimItemInfo_Make { nameSprite = "gone" });
		// An entry with an existing file logs nothing; this one's customPath is reported because
		// it takes precedence over the valid name.
		make.info.Add (new OptimItemInfo_Make { IsEnableItem = true, nameSprite = "item1", customPath = "Sprites/lost" });
		mode3.info.Add (new OptimItemInfo_Mode3 { nameSprite = "gone" });

		// Optim_Make skips disabled entries; Optim_Mode3 does not.
		string errors = Errors (make.CheckAllSprites);
		Assert.Contains ("Sprites/lost", errors);
		Assert.DoesNotContain ("gone", errors);
		Assert.DoesNotContain ("item1", errors);
		Assert.Contains ("Sprites/gone", Errors (mode3.CheckAllSprites));

		Sprite picture = new Sprite { name = "picture" };
		// Null slots leave names alone: only entry 0 becomes "picture", while the others keep
		// "gone" and "item1".
		make.fe_sprites = new [] { picture, null, null };
		mode3.fe_sprites = new [] { picture };
		make.Set_Sprites ();
		mode3.Set_Sprites ();
		make.Set_SpriteNames ();
		mode3.Set_SpriteNames ();
		Assert.Equal (new [] { "picture", "gone", "item1" }, make.info.ConvertAll (info => info.nameSprite));
		Assert.Equal ("picture", mode3.info [0].nameSprite);
		make.customPaths = new [] { "a", "b", "c" };
		make.Set_CustomPaths ();
		Assert.Equal (new [] { "a", "b", "c" }, make.info.ConvertAll (info => info.customPath));
		// Set_DeleteAllSprites is expected to clear selectSprite on both kinds of entry.
		make.Set_DeleteAllSprites ();
		mode3.Set_DeleteAllSprites ();
		Assert.Null (make.info [0].selectSprite);
		Assert.Null (mode3.info [0].selectSprite);
	}

	[Fact]
	public void CopySettingsFromOldObjectsReadsSpriteButtonAndLock ()
	{
		Optim_Make make = List<Optim_Make> ();
		make.info.Add (new OptimItemInfo_Make { NUM = 99 });
		GameObject old = new GameObject ("old");
		old.AddComponent<UI2DSprite> ().sprite2D = new Sprite { name = "picture" };
		Mode4_Button button = old.AddComponent<Mode4_Button> ();
		button.type = (Mode4_TypeBtn) 1;
		button.NUM = 5;
		button.settingsNum = 2;
		button.isNeedEnableAdditionalSettings = true;
		GameObject lockObject = new GameObject ("lock");
		lockObject.transform.SetParent (old.transform);
		// The lock child is inactive and its lockOnStart is false, so the copy is expected to take
		// IsEnableLockItem false along with the lock's type, index, global flag and price.
		lockObject.SetActive (false);
		CustomCurrencyLI lockItem = lockObject.AddComponent<CustomCurrencyLI> ();
		lockItem.typeLock = TypeOfLock.Simple;
		lockItem.itemIndex = 4;
		lockItem.useGlobalLock = true;
		lockItem.price = 30;
		// Three old objects give three entries, so info grows from one. The bare object logs a
		// missing Mode4_Button, and the null slot leaves entry 2 with its lock still enabled.
		make.fe_oldObjects = new [] { old, new GameObject ("bare"), null };

		Assert.Contains ("Mode4_Button  Dont found", Errors (make.Set_TryCopySettingsFromOldObjects));

		Assert.Equal (3, make.info.Count);
		OptimItemInfo_Make copied = make.info [0];
		Assert.Equal ((true, "picture"), (copied.IsEnableItem, copied.selectSprite.name));
		Assert.Equal (((Mode4_TypeBtn) 1, 5, 2, true), (copied.type, copied.NUM, copied.settingsNum, copied.isNeedEnableAdditionalSettings));
		Assert.Equal ((false, TypeOfLock.Simple, 4, false, true, 30), (copied.IsEnableLockItem, copied.typeLock, copied.itemIndex, copied.lockOnStart, copied.useGlobalLock, copied.price));
		Assert.Equal ((false, 0), (make.info [1].IsEnableLockItem, make.info [1].NUM));
		Assert.True (make.info [2].IsEnableLockItem);
	}

	[Fact]
	public void ColourToolsAreBoundedByTheArray ()
	{
		Optim_Mode3 mode3 = List<Optim_Mode3> ();
		mode3.info.Add (new OptimItemInfo_Mode3 ());
		mode3.info.Add (new OptimItemInfo_Mode3 ());
		// The third entry lies past the two-colour array, so it keeps its colour and its Down type
		// through the array and Additional tools.
		mode3.info.Add (new OptimItemInfo_Mode3 { color = new Color (0, 0, 1, 1), type = Mode3_SelectColor_Type.Down });
		mode3.fe_colorsArray = new [] { new Color (1, 0, 0, 1), new Color (0, 1, 0, 1) };

		Assert.Contains ("Array sizes do not match", Errors (mode3.Set_ColorsFromArray));
		Assert.Equal (new [] { new Color (1, 0, 0, 1), new Color (0, 1, 0, 1), new Color (0, 0, 1, 1) }, mode3.info.ConvertAll (info => info.color));
		mode3.Set_AllColorsAdditional ();
		Assert.Equal (new [] { Mode3_SelectColor_Type.Additional, Mode3_SelectColor_Type.Additional, Mode3_SelectColor_Type.Down }, mode3.info.ConvertAll (info => info.type));
		mode3.Set_AllColorsUp ();
		Assert.Equal (Mode3_SelectColor_Type.Up, mode3.info [1].type);
		mode3.Set_AllColorsDown ();
		Assert.Equal (Mode3_SelectColor_Type.Down, mode3.info [0].type);
	}

	[Fact]
	public void LockShowsUntilItsUnlockIsSaved ()
	{
		// Each call builds a fresh lock and reports whether InitLockItem left it active.
		System.Func<string, int, bool, bool, bool> shows = (category, index, global, lockOnStart) =>
		{
			CustomCurrencyLI lockItem = new GameObject ("lock").AddComponent<CustomCurrencyLI> ();
			lockItem.categoryName = category;
			lockItem.itemIndex = index;
			lockItem.useGlobalLock = global;
			lockItem.lockOnStart = lockOnStart;
			lockItem.InitLockItem ();
			return lockItem.gameObject.activeSelf;
		};

		Assert.True (shows ("hats", 31, false, true));
		// lockOnStart false hides the lock whatever is saved.
		Assert.False (shows ("hats", 32, false, false));
		// "hats31" unlocks only the hats item 31. "GlobalLock33" unlocks index 33 in every
		// category, but only for locks with useGlobalLock set.
		PlayerPrefs.SetInt ("hats31", 1);
		Assert.False (shows ("hats", 31, false, true));
		Assert.True (shows ("shoes", 31, false, true));
		Assert.True (shows ("hats", 31, true, true));
		PlayerPrefs.SetInt ("GlobalLock33", 1);
		Assert.False (shows ("hats", 33, true, true));
		Assert.False (shows ("shoes", 33, true, true));
		Assert.True (shows ("shoes", 33, false, true));
	}
}
