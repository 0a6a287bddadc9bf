/*
 * Passes pointer events on as string events carrying the id last given to SetID, which is null
 * until set.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using CoreSystem;

public class InfoEventHandler : CoreMonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    [System.Serializable]
    public class TargetEvent : UnityEvent<string> { }

    private string _id;

    public void SetID(string i)
    {
        _id = i;
    }

    [SerializeField]
    private TargetEvent _OnPointerEnter;
    [SerializeField]
    private TargetEvent _OnPointerExit;

    public void OnPointerClick(PointerEventData eventData)
    {
        // A click that ends a drag raises nothing; any other click raises the enter event, the
        // same one raised on hover.
        if (!eventData.dragging)
        {
            _OnPointerEnter.Invoke(_id);
        }
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        _OnPointerEnter.Invoke(_id);
    }
    public void OnPointerExit(PointerEventData eventData)
    {
         _OnPointerExit.Invoke(_id);
    }

    private void Awake()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
