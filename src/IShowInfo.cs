using DataSet;

/// <summary>
/// ユニット情報の表示先 (師団の小パネルからユニットを選んだ時)
/// </summary>
public interface IShowInfo
{
	void InfomationDrawData(UnitData ud);
}
