using System.Collections.Generic;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// ADVの画像1枚 (背景・立ち絵・サブ画像・カメラ・顔窓)
    /// </summary>
    public class ViewImageData
    {
        /// <summary> 表示位置の番号 (BgSprite_n / Sprite_n の n) </summary>
        public int id;
        /// <summary> 画像 ("バンドル@ファイル:サブ" または "バンドル/ファイル") </summary>
        public string image = string.Empty;
        /// <summary> 重ねる画像 (顔パーツなど) </summary>
        public string[] addimage = new string[] { string.Empty, string.Empty };
        public bool enable;
        public ColorSerializer color = new ColorSerializer();
        public bool flip;
        public Vector2Serialize pivot = new Vector2Serialize(0.5f, 0.5f);
        /// <summary> ビルボード (カメラに向ける) </summary>
        public bool bill;
        /// <summary> 配置 (1:中央 2:右 3:左) </summary>
        public int abs;
        /// <summary> 名前 (話者の判定に使う) </summary>
        public string tag = string.Empty;
        /// <summary> カットの最終の位置・回転・拡大 </summary>
        public TransformSerializer transform = new TransformSerializer();
        /// <summary> 移動 (各要素は移動の開始の状態) </summary>
        public List<ViewImageMoveData> moveData = new List<ViewImageMoveData>();

        public ViewImageData()
        {
        }

        public ViewImageData(ViewImageData d)
        {
            if (d == null)
            {
                return;
            }
            id = d.id;
            image = d.image;
            addimage = new string[] { d.addimage[0], d.addimage[1] };
            enable = d.enable;
            color = new ColorSerializer(d.color);
            flip = d.flip;
            pivot = new Vector2Serialize(d.pivot);
            bill = d.bill;
            abs = d.abs;
            tag = d.tag;
            transform = new TransformSerializer(d.transform);
            moveData = new List<ViewImageMoveData>();
            for (int i = 0; i < d.moveData.Count; i++)
            {
                moveData.Add(new ViewImageMoveData(d.moveData[i]));
            }
        }

        /// <summary>
        /// 使うアセットを追加する
        /// </summary>
        public void GetAssets(List<string> assets)
        {
            ViewControlRoot.AddAsset(assets, image);
            ViewControlRoot.AddAsset(assets, addimage[0]);
            ViewControlRoot.AddAsset(assets, addimage[1]);
        }
    }

    /// <summary>
    /// 画像の移動 1つ分: 開始の状態から ViewImageData の状態へ moveTime 秒で動く
    /// </summary>
    public class ViewImageMoveData
    {
        public TransformSerializer transform = new TransformSerializer();
        public ColorSerializer color = new ColorSerializer();
        public float moveTime;
        public float moveDelay;
        /// <summary> XmlDecoder.loopString (0:なし 1:ループ 2:往復) </summary>
        public int moveLoop;
        /// <summary> XmlDecoder.typeString (補間の種類) </summary>
        public int moveMode = (int)XmlDecoder.typeString.easeOutQuad;
        /// <summary> 前の移動が終わってから動く (false:前の移動と同時) </summary>
        public bool moveNext;

        public ViewImageMoveData()
        {
        }

        public ViewImageMoveData(ViewImageMoveData d)
        {
            transform = new TransformSerializer(d.transform);
            color = new ColorSerializer(d.color);
            moveTime = d.moveTime;
            moveDelay = d.moveDelay;
            moveLoop = d.moveLoop;
            moveMode = d.moveMode;
            moveNext = d.moveNext;
        }
    }
}
