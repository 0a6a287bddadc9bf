using System;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// シナリオ変換 (XmlDecoder) の前処理・後処理の基底
    /// 前処理 [XmlPreDecoderEvent]  : OnProcess(string[] 台本の1行の語, List&lt;string&gt; 出力するXMLの行) 処理したらtrue
    /// 後処理 [XmlPostDecoderEvent] : OnProcess(string Cut の option, ViewControlDataLoad カット)
    /// 最後の後処理 [XmlPostDecoderEventPriority] : OnProcess(ViewControlDataLoad カット)
    /// </summary>
    public abstract class XmlPrePostProcessBass
    {
        /// <summary> キャラクター・顔・ボイスチャンネルの表 </summary>
        protected XmlDataBase _xdb;

        protected XmlPrePostProcessBass()
        {
            _xdb = new XmlDataBase();
        }

        public abstract bool OnProcess(params object[] args);
    }

    /// <summary>
    /// 台本の前処理のクラスに付ける
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class XmlPreDecoderEventAttribute : Attribute
    {
    }

    /// <summary>
    /// カットの後処理のクラスに付ける
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class XmlPostDecoderEventAttribute : Attribute
    {
    }

    /// <summary>
    /// 最後に行うカットの後処理のクラスに付ける (1つだけ)
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class XmlPostDecoderEventPriorityAttribute : Attribute
    {
    }
}
