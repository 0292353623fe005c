// Stand-in for NGUI's example inventory: InvBaseItem (an item kind), InvGameItem (an item of a kind, with
// quality and level), InvDatabase (the scene's item kinds by id) and InvEquipment (what an object has equipped).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class InvBaseItem
{
	public int id;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

[Serializable]
public class InvGameItem
{
	public enum Quality { Broken, Common, Superior, Legendary, _LastDoNotUse }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Common;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem baseItem) { this.id = id; this.baseItem = baseItem; }
}

public class InvDatabase : MonoBehaviour
{
	public List<InvBaseItem> items = new List<InvBaseItem>();

	// The scene's databases.
	public static InvDatabase[] list { get { return (InvDatabase[])FindObjectsOfType(typeof(InvDatabase)); } }

	public static InvBaseItem FindByID(int id)
	{
		return list.SelectMany(db => db.items).FirstOrDefault(item => item.id == id);
	}
}

public class InvEquipment : MonoBehaviour
{
	// One item of each kind: equipping another of the same kind replaces it.
	public List<InvGameItem> equippedItems = new List<InvGameItem>();

	public void Equip(InvGameItem item)
	{
		equippedItems.RemoveAll(e => e.baseItem == item.baseItem);
		equippedItems.Add(item);
	}
}
