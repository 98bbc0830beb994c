namespace Game.Data
{
    /// <summary>
    /// 装扮基类
    /// </summary>
    public class DressCode
    {
        /// <summary>
        /// 装扮的ID
        /// </summary>
        public int Id;

        /// <summary>
        /// 对应pid
        /// </summary>
        public int Pid;

        /// <summary>
        /// 装扮名称
        /// </summary>
        public string Name;

        /// <summary>
        /// 装扮所需花费（指兑换时候）
        /// </summary>
        public int Price;

        /// <summary>
        /// 广场显示标示 >1显示  ==1 不显示
        /// </summary>
        public int Lx;
    }

    /// <summary>
    /// 装扮
    /// </summary>
    public class DressRes
    {
        /// <summary>
        /// 对应包ID
        /// </summary>
        public int Id;
        /// <summary>
        /// 拥有数量
        /// </summary>
        public int Num;

        /// <summary>
        /// 构造
        /// </summary>
        public DressRes()
        {
            
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="id">装扮ID</param>
        /// <param name="num">数量</param>
        public DressRes(int id, int num)
        {
            // Id is the dress id the count refers to, and Num is how many are held.
            Id = id;
            Num = num;
        }
    }
}
