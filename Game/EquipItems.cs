/*
 * On start, resolves each configured item ID through InvDatabase, builds a game item with random
 * quality and level, and equips it on this object's InvEquipment, adding that component if it is
 * missing. The component then removes itself, so the work runs once per object.
 */
using UnityEngine;

/// <summary>
/// Very simplified version of equipping items.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			var eqs = GetComponent<InvEquipment>();
			if (eqs == null) eqs = gameObject.AddComponent<InvEquipment>();
		
			// Integer Random.Range excludes its maximum, so the _LastDoNotUse value itself is
			// never assigned as a quality.
			int maxQuality = (int)InvGameItem.Quality._LastDoNotUse;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				var inv = InvDatabase.FindByID(id);
			
				if (inv != null)
				{
					var item = new InvGameItem(id, inv);
				
					item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
					item.itemLevel = NGUITools.RandomRange(inv.minItemLevel, inv.maxItemLevel);
					eqs.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		Destroy(this);
	}
}
