/*
 * Holds a hero template id and three buddy values and packs or unpacks them as four 32-bit ints
 * with the TDR buffers. pack and unpack step through the fields in the same order and stop at the
 * first error, tracing it and returning that code; on success both return TDR_NO_ERROR.
 */
using tsf4g_tdr_csharp;
namespace GameData {
public class RankingMatchHero: GFramework.ISnapshotData {
    public int templateId;
    public int buddyStar;
    public int buddyRouse;
    public int buddyBreak;

    #region Overwrite
    public virtual void Overwrite(RankingMatchHero other)
    {
        if (OverwriteManager.HasOverwrite(this))
            return;

        this.templateId = other.templateId;
        this.buddyStar = other.buddyStar;
        this.buddyRouse = other.buddyRouse;
        this.buddyBreak = other.buddyBreak;
        this.Overwrite_Custom(other);
    }
    #endregion

    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf) {
        TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;
        // Write order must stay templateId, buddyStar, buddyRouse, buddyBreak to match unpack.
        terror = destBuf.writeInt32(templateId);
        if(terror != TdrError.ErrorType.TDR_NO_ERROR) {
            TdrDebug.tdrTrace();
            // Values already written stay in destBuf when a later write fails.
            return terror;
        }

        terror = destBuf.writeInt32(buddyStar);
        if(terror != TdrError.ErrorType.TDR_NO_ERROR) {
            TdrDebug.tdrTrace();
            return terror;
        }

        terror = destBuf.writeInt32(buddyRouse);
        if(terror != TdrError.ErrorType.TDR_NO_ERROR) {
            TdrDebug.tdrTrace();
            return terror;
        }

        terror = destBuf.writeInt32(buddyBreak);
        if(terror != TdrError.ErrorType.TDR_NO_ERROR) {
            TdrDebug.tdrTrace();
            return terror;
        }

        // Reached only when all four writes succeeded.
        return terror;
    }

    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf) {
        TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;
        // Each read goes straight into its field through ref, so a failure partway leaves the
        // earlier fields already replaced.
        terror = srcBuf.readInt32(ref templateId);
        if(terror != TdrError.ErrorType.TDR_NO_ERROR) {
            TdrDebug.tdrTrace();
            return terror;
        }

        terror = srcBuf.readInt32(ref buddyStar);
        if(terror != TdrError.ErrorType.TDR_NO_ERROR) {
            TdrDebug.tdrTrace();
            return terror;
        }

        terror = srcBuf.readInt32(ref buddyRouse);
        if(terror != TdrError.ErrorType.TDR_NO_ERROR) {
            TdrDebug.tdrTrace();
            return terror;
        }

        terror = srcBuf.readInt32(ref buddyBreak);
        if(terror != TdrError.ErrorType.TDR_NO_ERROR) {
            TdrDebug.tdrTrace();
            return terror;
        }

        return terror;
    }

}


}
