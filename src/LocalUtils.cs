using System.Net.NetworkInformation;

/// <summary>
/// The utilities of the machine the client runs on.
/// </summary>
public class LocalUtils : AbstractUtils
{
    /// <summary>
    /// Reachable when an interface other than loopback is up. The loopback one counts only when it is
    /// the machine's sole interface, as on a box that talks to a server on 127.0.0.1.
    /// </summary>
    public override bool IsNetworkReachable()
    {
        bool loopbackUp = false;
        bool hasOther = false;
        foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
        {
            bool up = ni.OperationalStatus == OperationalStatus.Up || ni.OperationalStatus == OperationalStatus.Unknown;
            if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback)
            {
                loopbackUp |= up;
                continue;
            }
            hasOther = true;
            if (up)
                return true;
        }
        return !hasOther && loopbackUp;
    }
}
