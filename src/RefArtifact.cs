/// <summary>
/// One artifact row as DataTableManager parses it from its CSV.
/// </summary>
public class RefArtifact{

	public string ITEM_NAME;
	public byte ITEM_RARITY;
	public byte ITME_TYPE;//L[0],R[1],SL[2],SR[3],ISL[4],ISR[5]
	public int ITEM_PERSENT;
	public int ITEM_ETC1;
	public string ITEM_ETC2;

}
