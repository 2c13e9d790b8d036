using UnityEngine;

namespace Pet
{
	public enum TypeOfLock
	{
		Simple,
		Shop
	}

	public enum CurrencyType
	{
		Money,
		Crystals
	}

	/// <summary>
	/// Lock shown over an item until its unlock is saved; the lists set every field before
	/// InitLockItem.
	/// </summary>
	public class CustomCurrencyLI : MonoBehaviour
	{
		public string categoryName;
		public TypeOfLock typeLock;
		public CurrencyType currencyType;
		public bool lockOnStart;
		public bool useGlobalLock;
		public int itemIndex;
		public int price;

		public void InitLockItem ()
		{
			// A global unlock opens this index in every category, so its key leaves the category out.
			string key = (useGlobalLock ? "GlobalLock" : categoryName) + itemIndex;
			gameObject.SetActive (lockOnStart && PlayerPrefs.GetInt (key, 0) != 1);
		}
	}
}
