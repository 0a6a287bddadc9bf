public partial class InformationCutinControl
{
	/// <summary>
	/// カットインの表示先（SetDialogId、QueueInfo の index）
	/// 0 はどの画面でも出る。1:ミッション 2:マップ 3:作戦 4:編成 5:装備 6:産卵
	/// </summary>
	public static class DialogType
	{
		/// <summary> 作戦画面に切り替わった後 </summary>
		public const int ChangeMenuEnd = 3;
	}
}
