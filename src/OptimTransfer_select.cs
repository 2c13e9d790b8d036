/*
 * Runs the same range transfer for Optim_Select lists. Entries from indexFrom to
 * indexFrom+countItems-1, stopping at the end of the source list, are gathered first. They are
 * then optionally removed from optimFrom and appended to optimTo in source order.
 */
using UnityEngine;
using Pet;
using System.Collections.Generic;

public class OptimTransfer_select : MonoBehaviour
{
	[Header("From And To (SELECT)")]
	public Optim_Select optimFrom;
	public Optim_Select optimTo;
	public bool removeOld;
	[Header("Start index and count")]
	public int indexFrom;
	public int countItems;


	[ContextMenu("Transfer")]
	public void Transfer()
	{
		List<OptimItemInfo_Select> tempList = new List<OptimItemInfo_Select>();

		for (int i = indexFrom; i < indexFrom + countItems; i++)
		{
			if (i >= optimFrom.info.Count)
				break;

			tempList.Add(optimFrom.info[i]);
		}

		if (removeOld)
		{
			for (int i = 0; i < tempList.Count; i++)
			{
				optimFrom.info.Remove(tempList[i]);
			}
		}

		for (int i = 0; i < tempList.Count; i++)
		{
			optimTo.info.Add(tempList[i]);
		}

	}
}
