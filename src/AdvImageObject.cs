using UnityEngine;

[CreateAssetMenu(menuName = "Example/Create AdvImageObject Instance")]
public class AdvImageObject : ScriptableObject
{
    /// <summary> ADVのウィンドウ画像 (ViewWindowData.windowimage の番号) </summary>
    public Sprite[] windowImage = new Sprite[0];
    /// <summary> 選択肢の効果音のバンドル (ADV開始時に読み込む) </summary>
    public string[] selectSound = new string[0];
}
