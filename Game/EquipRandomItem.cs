/*
 * When clicked, picks a random item from the first InvDatabase list, gives it random quality and
 * level, and equips it on the assigned equipment. Nothing happens if no equipment is assigned or
 * the list is empty.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		List<InvBaseItem> list = InvDatabase.list[0].items;

		if (list.Count == 0) return;

		int maxQuality = (int)InvGameItem.Quality._LastDoNotUse;

		int index = Random.Range(0, list.Count);
		InvBaseItem item = list[index];
		// The item's position in the list is passed as its ID.
		var gi = new InvGameItem(index, item);
		gi.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		gi.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);
		equipment.Equip(gi);
	}
}
