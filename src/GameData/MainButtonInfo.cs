/*
 * Data holder for one main-view button: icon, name, click and sort settings, sound, red-point
 * state and visibility.
 */
using System.Collections.Generic;
namespace GameData
{
    public class MainButtonInfo
    {
        public string icon; // 按钮样式
        public string clickParam; // 点击触发参数
        public string name; // 按钮名称
        public string objectName;
        public int showParam; // 显示参数
        public int lockState; // 开启状态
        public int sortId; // 排序ID
        public string soundId; // 音效ID

        /// <summary>
        /// Until set, a button has no type and a cleared red point with a zero count.
        /// </summary>
        public MainViewButtonType type = MainViewButtonType.None;
        public List<int> redPointId = new List<int>();
        public RedPointData redPoint = RedPointData.Clear;

        public bool dynamicVisible = true; // 控制显示
        public long endTime = 0;
    }
}
