/*
 * Gathers shader path strings in one struct that serves only as a holder for names. The first
 * three entries are const, so their literals are copied into any code compiled against them, and a
 * change needs that code rebuilt. All the others are mutable static fields read at run time, so
 * any code may reassign them and every later reader sees the new path.
 */
namespace GameData {
    /// <summary> Shader的名称,具体定义在ShaderMapper中 </summary>
    public struct ShaderName {
        /// <summary> 清除深度 </summary>
        public const string ClearDepth = "Other/ClearDepth";

        /// <summary> 扭曲残影 </summary>
        public const string DistortGhosting = "Transparent/DistortGhosting";

        /// <summary> 使用subuv的练功卡通渲染 </summary>
        public const string CarToonRenderSubUV = "Custom/CarToonRender_new_SubUV";

        /// <summary> 卡通渲染 </summary>
        public static string CarToonRender = "Custom/CarToonRender";

        /// <summary> 卡通带透明的渲染 </summary>
        public static string CarToonRenderAlpha = "Custom/CarToonRenderAlpha";

        /// <summary> 卡通带透明的加法渲染 </summary>
        public static string CarToonRenderAlphaAdd = "Custom/CarToonRenderAlphaAdd";

        /// <summary> 无遮挡渲染 </summary>
        public static string CarToonRenderNoZhedang = "Custom/CarToonRender_NoZhedang";

        /// <summary> 新立绘到用的shader，可以改变x，y轴的缩放 </summary>
        public static string CarToonRenderNewLihui = "Custom/CarToonRender_New_Lihui";

        /// <summary>
        /// Entries from here on have no summary but follow the same rule: each string is a full
        /// path, including a folder prefix such as Custom/ or GameUse/.
        /// </summary>
        public static string CarToonRenderScene = "Custom/CarToonRender_scene";

        public static string Ghosting = "Custom/Ghosting";

        public static string AerationGhosting = "Custom/AerationGhosting";

        public static string ShadowTail = "Custom/ShadowTail";

        public static string DeathEffect = "Custom/DeathEffect";

        public static string MobileDiffuse = "GameUse/MobileDiffuse";

        public static string MobileDiffuseAlpha = "GameUse/MobileDiffuseAlpha";

        public static string MobileDiffuseBlink = "GameUse/MobileDiffuseBlinkAlpha";

        public static string ModelColor = "Custom/Color";

        public static string SceneColor = "Custom/ColourChange";

        /// <summary> 径向模糊 </summary>
        public static string RadiaBlur = "Custom/RadiaBlur";

        /// <summary> 高斯模糊 </summary>
        public static string GaussianBlur = "Custom/GaussianBlur";

        /// <summary> 扭曲 </summary>
        public static string Swirl = "PostEffect/PostEffect_Swirl";

        public static string FXAA = "Custom/FXAA";

        public static string SMAA = "Custom/SMAA";

        public static string CarToonRenderColorPallete = "Custom/CarToonRender_colorPallete";

        public static string CarToonRenderCutGround = "Custom/CartoonRender_CutGround";

        public static string CarToonRender_CastShadow = "Custom/CarToonRender_CastShadow";

        /// <summary>
        /// The spaces and parentheses are part of this path and must stay exactly as written.
        /// </summary>
        public static string Juqi = "Particles/Alpha Blended(Fall Off)";

        public static string CarToonRender_New = "Custom/CarToonRender_New";
    }
}
