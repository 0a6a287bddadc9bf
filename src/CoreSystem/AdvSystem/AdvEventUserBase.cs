namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// ADVのイベント（fileEvent / preEvent の func）を受けるクラスの基底
	/// 派生クラス CoreSystem.AdvSystem.AdvEventUser があればそちらが使われる
	/// CallFunction(関数, cutdata, stage, 選択番号, EventType) で名前の関数を呼び、
	/// 関数の引数にはそのうち型の合うものが渡る
	/// </summary>
	public class AdvEventUserBase : EventClassBase
	{
	}
}
