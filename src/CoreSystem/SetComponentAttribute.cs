using System;

namespace CoreSystem
{
    /// <summary>
    /// コア:フィールドに付けて、自分のTransformからのパスでコンポーネントを設定する
    /// "this" = 自分のGameObject、"a/b" = 子のパス、"{0}" + count = 子の配列(0からcount-1)
    /// 取得するコンポーネントはフィールドの型で決まる(CoreMonoBehaviourが設定する)
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SetComponentAttribute : Attribute
    {
        public readonly string path;
        public readonly int count;

        /// <summary>
        /// count defaults to 0, the single-component form. With count 3 the child array covers
        /// indices 0, 1 and 2.
        /// </summary>
        public SetComponentAttribute(string path, int count = 0)
        {
            this.path = path;
            this.count = count;
        }
    }

    /// <summary>
    /// コア:フィールドに付けて、Resourcesのアセットを設定する
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SetAssetAttribute : Attribute
    {
        public readonly string name;

        public SetAssetAttribute(string name)
        {
            this.name = name;
        }
    }

    /// <summary>
    /// コア:配列のフィールドに付けて、Resourcesのアセットを名前の順に設定する
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SetAssetsAttribute : Attribute
    {
        public readonly string[] names;

        /// <summary>
        /// With no arguments, params yields an empty array rather than null. The array order is the
        /// order in which assets are set.
        /// </summary>
        public SetAssetsAttribute(params string[] names)
        {
            this.names = names;
        }
    }
}
