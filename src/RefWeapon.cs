/// <summary>
/// One weapon row, filled by DataTableManager from the weapon CSV and keyed by id.
/// </summary>
public class RefWeapon{

	public string ITEM_NAME;
	public byte ITEM_RARITY;
	public byte ITME_TYPE;//L[0],R[1],SL[2],SR[3],ISL[4],ISR[5]
	public byte ITEM_DAMAGE;
	public float ITEM_ATSPEED;
	public float ITEM_ATTACK_RANGE;
	public byte ITEM_PRICE;
	public string ITEM_ETC;
}
