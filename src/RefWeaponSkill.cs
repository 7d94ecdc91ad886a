/// <summary>
/// Record of weapon skill values held in seven public fields, with no logic.
/// </summary>
public class RefWeaponSkill
{
	public string WS_NAME;
	public int WS_SKILLNUM;
	public int WS_PERSENT;
	public int WS_DAMAGE;
	public int WS_CSV;
	public int WS_GRADE;
	public string WS_ETC;
}
