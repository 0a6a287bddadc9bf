/*
 * Parses asset paths into a bundle, an asset and a sub-asset, and splits the lowercased bundle
 * into its folder and file name. It also tracks one loaded bundle per name, together with a
 * deferred flag that controls when a non-forced Unload actually releases it.
 */
using System.IO;
using UnityEngine;

namespace CoreSystem
{
    /// <summary>
    /// コア:アセットバンドルの名前
    /// "dir/name" = バンドル"dir/name"のアセット"name"、"bundle@name" = バンドル"bundle"のアセット"name"、
    /// 末尾の":sub" = サブアセット(スプライトシートの中のスプライトなど)
    /// </summary>
    public class AssetBundleNames
    {
        /// <summary>
        /// バンドル名 (小文字)
        /// </summary>
        public string bundle;

        /// <summary>
        /// バンドルの中のアセット名
        /// </summary>
        public string file;

        /// <summary>
        /// サブアセット名
        /// </summary>
        public string sub;

        /// <summary>
        /// バンドルのファイル名 (outPath + fileName = bundle)
        /// </summary>
        public string fileName;

        /// <summary>
        /// バンドルのフォルダ ("/"で終わる、無ければ空)
        /// </summary>
        public string outPath;

        /// <summary>
        /// ログ用
        /// </summary>
        public string message = string.Empty;

        /// <summary>
        /// Only the first ':' and the first '@' count. Example: "Chara/Face@smile:2" gives bundle
        /// "chara/face", file "smile" and sub "2". Without '@', "ui/icon" gives file "icon", taken
        /// from the path's last segment.
        /// </summary>
        public AssetBundleNames(string path)
        {
            int s = path.IndexOf(':');
            string main = s < 0 ? path : path.Substring(0, s);
            int a = main.IndexOf('@');
            Set(a < 0 ? main : main.Substring(0, a), a < 0 ? Path.GetFileName(main) : main.Substring(a + 1), s < 0 ? null : path.Substring(s + 1));
        }

        public AssetBundleNames(string bu, string fn) : this(bu, fn, null)
        {
        }

        public AssetBundleNames(string bu, string fn, string sb)
        {
            Set(bu, fn, sb);
        }

        void Set(string bu, string fn, string sb)
        {
            bundle = bu.ToLowerInvariant();
            file = fn;
            sub = sb;
            // With no '/', d is -1, so outPath is empty and fileName is the whole bundle name.
            int d = bundle.LastIndexOf('/');
            outPath = bundle.Substring(0, d + 1);
            fileName = bundle.Substring(d + 1);
        }
    }

    /// <summary>
    /// コア:読み込んだアセットバンドル (AssetLoad.assetDB)
    /// </summary>
    public class AssetDBElement
    {
        public string name;

        public AssetBundle bundle;

        bool _unload;

        public AssetDBElement(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// 次のUnload(false)で解放する
        /// </summary>
        public void SetUnload()
        {
            _unload = true;
        }

        /// <summary>
        /// 解放する (true:すぐに読み込んだアセットごと、false:SetUnloadされていればバンドルだけ)
        /// </summary>
        public void Unload(bool all)
        {
            // Unload(false) does nothing unless SetUnload was called first. Clearing bundle
            // afterwards makes any repeat call a no-op.
            if (bundle != null && (all || _unload))
            {
                bundle.Unload(all);
                bundle = null;
            }
        }
    }
}
