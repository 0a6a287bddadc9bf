/*
 * A serializable Unity event type passing a string and float.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using CoreSystem;

[Serializable]
public class ButtonSelectorEvent : UnityEngine.Events.UnityEvent<string, float> {}
