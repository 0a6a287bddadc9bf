/*
 * Holds one backlog entry (speaker name, text, voice and volume channel) and shows it in a list
 * row. The list expander fills and hides each row through OnDrawData.
 */
using TMPro;
using UnityEngine;
using CoreSystem.Expander;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// バックログの1行 (名前・本文・ボイス)
    /// </summary>
    public class LogControlData
    {
        public string name;
        public string text;
        public string voice;
        /// <summary> ボイスの音量チャンネル (-1:全体) </summary>
        public int channel;

        public LogControlData(string name, string text, string voice, int channel)
        {
            this.name = name;
            this.text = text;
            this.voice = voice;
            this.channel = channel;
        }
    }

    /// <summary>
    /// バックログの一覧の1行の表示 (SimpleListExpanderの項目)
    /// </summary>
    public class LogPanelHandler : CoreMonoBehaviour, ISimpleListExpander
    {
        [SetComponent("Name")]
        [SerializeField]
        TextMeshProUGUI _name;

        [SetComponent("Text")]
        [SerializeField]
        TextMeshProUGUI _text;

        public void SetLogView(LogControlData data)
        {
            _name.text = data.name;
            // Semicolons in the stored text act as line breaks, so "a;b" is shown on two lines.
            _text.text = data.text.Replace(";", "\n");
        }

        public void SetActive(bool b)
        {
            gameObject.SetActive(b);
        }

        /// <summary>
        /// A null item hides the row, so rows with no entry stay invisible. The other two arguments
        /// are not read here.
        /// </summary>
        public void OnDrawData(object dat, bool en, int ix)
        {
            if (dat != null)
            {
                SetLogView((LogControlData)dat);
            }
            SetActive(dat != null);
        }
    }
}
