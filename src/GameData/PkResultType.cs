namespace GameData
{
    public enum PkResultType
    {
        /// <summary>
        /// Values are explicit 0 to 4.
        /// </summary>
        Fail = 0,           ///<		失败
        Win = 1,            ///<		胜利
        LianSheng = 2,      ///<		连胜
        WanSheng = 3,       ///<		完胜
        Resoult = 4,        ///<		PK结算奖励
    }
}
