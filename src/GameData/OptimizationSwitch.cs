/*
 * Holds global performance feature flags, which the static constructor turns on all at once. The
 * private setters mean no outside code can change them at run time.
 */
namespace GameData
{
    // 性能优化 开关
    public static class OptimizationSwitch
    {
        static OptimizationSwitch()
        {
            log = true;
            gc_type = true;
            gc_str = true;
            cpu_caculate = true;
            cpu_cach = true;
        }

        // gc-减少GC特性（用字符串当key的就转换为enum类型）
        public static bool gc_type { get; private set; }

        // gc-减少字符串的创建（生成的字符串缓存下来）：gc_type优化只是一部分，还需要处理各种字符串组合
        public static bool gc_str { get; private set; }

        // cpu-计算优化（LSVector用的全文件均可配置）  针对自定义输入计数（攻击速度影响了输入计数的频率）
        public static bool cpu_caculate { get; private set; }

        // cpu-访问优化（数据类提前缓存）
        public static bool cpu_cach { get; private set; }

        /// <summary>
        /// Enabled together with the other flags in the static constructor.
        /// </summary>
        public static bool log { get; private set; }
    }
}
