/*
 * Holds a hero template id, a score increase and a previous buddy score, and packs or unpacks them
 * as three 32-bit ints with the TDR buffers. Both directions use the same field order and stop at
 * the first error, tracing it and returning that code.
 */
using tsf4g_tdr_csharp;
namespace GameData {
public class RankingMatchHeroScore: GFramework.ISnapshotData {
    public int templateId;
    public int add_score;
    public int old_buddy_score;

    #region Overwrite
    public virtual void Overwrite(RankingMatchHeroScore other)
    {
        if (OverwriteManager.HasOverwrite(this))
            return;

        this.templateId = other.templateId;
        this.add_score = other.add_score;
        this.old_buddy_score = other.old_buddy_score;
        this.Overwrite_Custom(other);
    }
    #endregion

    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf) {
        TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;
        // Order must stay templateId, add_score, old_buddy_score to match unpack.
        terror = destBuf.writeInt32(templateId);
        if(terror != TdrError.ErrorType.TDR_NO_ERROR) {
            TdrDebug.tdrTrace();
            // Values already written stay in destBuf when a later write fails.
            return terror;
        }

        terror = destBuf.writeInt32(add_score);
        if(terror != TdrError.ErrorType.TDR_NO_ERROR) {
            TdrDebug.tdrTrace();
            return terror;
        }

        terror = destBuf.writeInt32(old_buddy_score);
        if(terror != TdrError.ErrorType.TDR_NO_ERROR) {
            TdrDebug.tdrTrace();
            return terror;
        }

        return terror;
    }

    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf) {
        TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;
        // Reads go straight into the fields, so a failure partway leaves earlier fields already
        // replaced.
        terror = srcBuf.readInt32(ref templateId);
        if(terror != TdrError.ErrorType.TDR_NO_ERROR) {
            TdrDebug.tdrTrace();
            return terror;
        }

        terror = srcBuf.readInt32(ref add_score);
        if(terror != TdrError.ErrorType.TDR_NO_ERROR) {
            TdrDebug.tdrTrace();
            return terror;
        }

        terror = srcBuf.readInt32(ref old_buddy_score);
        if(terror != TdrError.ErrorType.TDR_NO_ERROR) {
            TdrDebug.tdrTrace();
            return terror;
        }

        // Reached only when all three reads succeeded.
        return terror;
    }

}


}
