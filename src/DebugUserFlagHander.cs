/*
 * Shows every user flag as a 20-character cell in one text block, bolding the cell that equals the
 * add field and colouring red any cell containing the find text. The add and remove buttons change
 * the scene log with the add field's text and then redraw.
 */
using CoreSystem;
using UnityEngine.UI;
using UnityEngine;


public class DebugUserFlagHander : MonoBehaviour
{
    [SerializeField]
    Text _text;

    [SerializeField]
    InputField _addInput;

    [SerializeField]
    InputField _findInput;

    string _finds = string.Empty;

    void Start()
    {
        OnChange();
    }

    void Update()
    {

    }

    public void OnChange()
    {
        _text.text = string.Empty;
        foreach (var item in GameDataSaveSet.Instance.userControlDataSet.Flg.ToDictionary())
        {
            var ss = "" + string.Format("{0}={1}", item.Key, item.Value);
            // Pads with thirty spaces, then cuts to twenty: "a=1" becomes "a=1" plus 17 spaces,
            // and longer entries are truncated, so cells line up.
            ss = (ss + "                              ").Substring(0, 20);
            // Compares the padded 20-character cell, before any rich-text tags are added.
            if (ss == _addInput.text)
            {
                ss = "<b>" + ss + "</b>";
            }
            if (!string.IsNullOrEmpty(_findInput.text) && ss.IndexOf(_findInput.text) != -1)
            {
                ss = "<color=red>" + ss + "</color>";
            }
            _text.text += ss;
        }
    }

    public void OnAddLog()
    {
        GameDataSaveSet.Instance.advDataControlUser.SetSceneLog(_addInput.text);
        OnChange();
    }

    public void OnRemoveLog()
    {
        GameDataSaveSet.Instance.advDataControlUser.RemoveSceneLog(_addInput.text);
        OnChange();
    }
}
