/*
 * Plain settings for a fresnel effect (duration, fade time, colour, strength, outline width and
 * colour) and for a simpler outline's duration, width and colour.
 */
using GFramework;

namespace GameData {
    public class FresnelData : ISnapshotData {
        public float fresnelLastTime; // 菲涅尔持续时间
        public float fresnelDisappearTime; // 菲涅尔消失时间
        public LColor color; // 菲涅尔颜色（RGB）
        public float colorPower; // 菲涅尔颜色强度
        public float outlineWidth; // 菲涅尔描边宽度
        public LColor outlineColor; // 菲涅尔描边颜色
    }
    public class OutlineData : ISnapshotData {
        public float lastTime;
        public float width;
        public LColor color;
    }
}
