/// <summary>
/// Shop item kinds with fixed numeric values 0, 1 and 2.
/// </summary>
public enum ShopItemType
{
	MultiLevel = 0,
	Consumable = 1,
	UnlockAndActivate = 2
}
