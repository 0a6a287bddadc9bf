using CoreSystem;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;


/// <summary>
/// Core - ビュートランジション用の基本狩猟クラス
/// </summary>
/// <details>
/// 繰り返しアニメーションの動的クラス。
/// タグ情報を元に、動くデータにもとづいて処理速度を同期して、繰り返し実行する。
/// </details>
public abstract class ViewTagBase : ViewBase
{

}
