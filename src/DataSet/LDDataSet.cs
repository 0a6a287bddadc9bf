/*
 * A List-based data set base that caches one loaded T in the static Instance; each closed generic
 * type has its own cache.
 */
using System.Collections.Generic;
using UnityEngine;
namespace DataSet
{
    public class LDDataSetBase<T,U>:List<U> where T : class where U : class
    {
        public static T Instance;
        /// <summary>
        /// ResourceからAssetを読み込む
        /// </summary>
        public static T ReadDataSet()
        {
            // Loads only when nothing is cached yet, otherwise returns the cached object.
            var inst = Instance != null ? Instance : CoreSystem.AssetLoad.ReadDataSet<T>();
            Instance = inst;
            return Instance;
        }
        /// <summary>
        /// プロジェクトルートのFileフォルダからJsonファイルを読み込む
        /// </summary>
        /// <param name="file">
        /// string</param>
        public static T ReadDataSet( string file)
        {
            // Always reloads from the named file and replaces the cache, even when it already
            // holds a value.
            var inst = CoreSystem.AssetLoad.ReadDataSet<T>( file );
            Instance = inst;
            return inst;
        }
    }
}
