using UnityEngine;

namespace Pet
{
	public enum Mode4_TypeBtn
	{
	}

	/// <summary>
	/// Mode4 button filled by Optim_Make from its info entry.
	/// </summary>
	public class Mode4_Button : MonoBehaviour
	{
		public Mode4_TypeBtn type;
		public int NUM;
		public int settingsNum;
		public bool isNeedEnableAdditionalSettings;
	}
}
