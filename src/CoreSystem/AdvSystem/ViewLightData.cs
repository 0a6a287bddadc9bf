/*
 * Holds the settings of four background lights (one directional, one point, and a left and a right
 * spot) as serializable data. Each light is a ValueData with an on switch, colour, intensity,
 * range, spot angle, position, rotation, delay and file string.
 */
namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// ADVの背景のライト (平行光源・点光源・左右のスポットライト)
    /// </summary>
    public class ViewLightData
    {
        /// <summary>
        /// ライト1つ分
        /// </summary>
        public class ValueData
        {
            public bool enable;
            public ColorSerializer color = new ColorSerializer();
            public float intensity = 1f;
            public float range = 10f;
            /// <summary> スポットライトの角度 </summary>
            public float angle = 30f;
            public Vector3Serialize position = new Vector3Serialize();
            public Vector3Serialize rotation = new Vector3Serialize();
            public float delay;
            public string file = string.Empty;
        }

        public ValueData direct = new ValueData();
        public ValueData point = new ValueData();
        public ValueData spotL = new ValueData();
        public ValueData spotR = new ValueData();
    }
}
