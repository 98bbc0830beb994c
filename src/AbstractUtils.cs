//--------------------------------------------------
// Game Framework
// The abstraction definitions of various utilities.
//--------------------------------------------------


public abstract class AbstractUtils
{
    #region Methods

    /// <summary>
    /// Each concrete utility class supplies its own connectivity check.
    /// </summary>
    public abstract bool IsNetworkReachable();

    #endregion
}
