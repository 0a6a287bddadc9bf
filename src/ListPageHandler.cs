/*
 * Holds add and subtract button events and takes scroll events; the scroll handler and the Unity
 * callbacks have empty bodies.
 */
using DataSet;
using CoreSystem.Expander;
using UnityEngine;
using UnityEngine.EventSystems;

public class ListPageHandler : CoreSystem.CoreMonoBehaviour,IScrollHandler
{
    [SerializeField]
    private CoreSystem.Expander.ExpanderButtonEvent _OnAdd;
    [SerializeField]
    private CoreSystem.Expander.ExpanderButtonEvent _OnSub;

    private void Start()
    {
    }

    private void Update()
    {
    }
    public void OnScroll(PointerEventData e)
    {
    }
}
