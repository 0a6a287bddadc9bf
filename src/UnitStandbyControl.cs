/*
 * Defines a MonoBehaviour with empty Start and Update; attaching it adds no behaviour.
 */
using UnityEngine;
using DG.Tweening;
using BattleSystem;
using CoreSystem;
//==================================================
// ユニット待機UIのマウス反応などの制御
//==================================================
public class UnitStandbyControl : MonoBehaviour
{
    void Start () {}
    
    void Update () {}
}
