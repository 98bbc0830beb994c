/*
 * Extends BornParam with a summon index and a spawn position; Overwrite copies these two only when
 * the source is a SummonBornParam, then passes the source to BornParam's Overwrite.
 */
namespace GameData
{
    /// <summary>
    /// 召唤物出生参数
    /// </summary>
    public class SummonBornParam : BornParam
    {
        public int nIndex = 0;//召唤序号       
        public LVector3 vecBornPos;

        public override void Overwrite(BornParam other)
        {
            if (HasOverwrite(this)) { return; }
            if(other is SummonBornParam)
            {
                SummonBornParam otherEx = other as SummonBornParam;
                nIndex = otherEx.nIndex;
                vecBornPos = GameDataExtension.Overwrite(vecBornPos, otherEx.vecBornPos);
            }
            base.Overwrite(other);
            Overwrite_Custom(other);
        }
    }
}
