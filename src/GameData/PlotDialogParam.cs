namespace GameData
{
	/// <summary>
	/// 剧情对话的参数
	/// </summary>
    public class PlotDialogParam
    {
		//对话ID
		public int nDialogID = 0;

        //NPCID
        public int nNpcId = 0;

        //菜单ID
        public int nMenuId = 0;

        //任务ID
        public int nTaskId = 0;

        //对话结束时的回包
        public Callback<PlotDialogParam> endCallBack = null;

        //中断对话时的回包
        public Callback<PlotDialogParam> discontinueCallBack = null;

    }
}
