using UnityEngine;

/// <summary>
/// Core - ビュートランジション用の基本狩猟クラス
/// </summary>
public abstract class ViewFirstSetup : MonoBehaviour
{
}
