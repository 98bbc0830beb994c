using Tableload;

namespace GameData
{
    /// <summary>
    /// 物品来源数据模型
    /// </summary>
    public class ItemSourceTemplate
    {
        /// <summary>
        /// 物品来源类型
        /// </summary>
        public int nSourceType;

        /// <summary>
        /// 物品来源名称
        /// </summary>
        public string strName;

        /// <summary>
        /// 物品来源图集
        /// </summary>
        public string strAtlas;

        /// <summary>
        /// 物品来源图标
        /// </summary>
        public string strIcon;

        /// <summary>
        /// 物品来源描述1
        /// </summary>
        public string strDescription1;

        /// <summary>
        /// 物品来源描述2
        /// </summary>
        public string strDescription2;

        /// <summary>
        /// 物品来源描述3
        /// </summary>
        public string strDescription3;
    }

    /// <summary>
    /// 物品使用数据模型
    /// </summary>
    public class ItemTypeUseTemplate
    {
        /// <summary>
        /// 物品使用类型
        /// </summary>
        public int nId;

        /// <summary>
        /// 按钮1文本
        /// </summary>
        public string strButton1;

        /// <summary>
        /// 是否用于判断按钮1中的数字0直接显示/1存在玩家身上/2可用于捐赠/3有空位都可直接显示
        /// </summary>
        public int nButton1Use;

        /// <summary>
        /// 按钮2文本
        /// </summary>
        public string strButton2;

        /// <summary>
        /// 是否用于判断按钮2中的数字0直接显示/1存在玩家身上/2可用于捐赠/3有空位都可直接显示
        /// </summary>
        public int nButton2Use;

        /// <summary>
        /// nTypeSortID is the sort order taken from the backpack table.
        /// </summary>
        public int nTypeSortID;         //来自背包表

        /// <summary>
        /// Buttons default to "0"; nButton1Use and nButton2Use take 0 through 3, as described on
        /// those fields.
        /// </summary>
        public ItemTypeUseTemplate()
        {
            strButton1 = "0";
            strButton2 = "0";
        }
    }
}
