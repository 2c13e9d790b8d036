using UnityEngine;

namespace Pet
{
	/// <summary>
	/// Selection button filled by Optim_Select; NUM is the number of the item it selects.
	/// </summary>
	public class SelectLizun : MonoBehaviour
	{
		public int NUM;
	}
}
