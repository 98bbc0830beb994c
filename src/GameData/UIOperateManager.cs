/*
 * Buffers the user's UI inputs in order and sends them to the gate server as one client log
 * request, then empties the buffer. CreateInstance must run before Instance returns anything, and
 * Initialized must run before AddUIOperateData so the list exists.
 */
namespace GameData
{
    using System.Collections.Generic;

    public class UIOperateManager
    {
        private static UIOperateManager m_tSingleton;
        private List<EUIInputType> m_listUIInput;

        /// <summary>
        /// Always builds a fresh manager, dropping any earlier one along with its unsent inputs.
        /// </summary>
        public static UIOperateManager CreateInstance()
        {
            if (m_tSingleton != null)
            {
                m_tSingleton = null;
            }
            m_tSingleton = new UIOperateManager();
            return m_tSingleton;
        }

        public static UIOperateManager Instance()
        {
            return m_tSingleton;
        }

        /// <summary>
        /// Also discards any inputs already buffered.
        /// </summary>
        public bool Initialized()
        {
            this.m_listUIInput = new List<EUIInputType>();
            return true;
        }

        public static void ReleaseInstance()
        {
            if (m_tSingleton != null)
            {
                m_tSingleton = null;
            }
        }

        /// <summary>
        /// Flushes buffered inputs rather than dropping them.
        /// </summary>
        public void Reset()
        {
            this.SendUIOperateData();
        }

        /// <summary>
        /// Nothing is sent while the list is missing or empty; each input goes as its enum integer
        /// in text, so a value of 4 is sent as "4", and the buffer is cleared only after the send
        /// call.
        /// </summary>
        public void SendUIOperateData()
        {
            if ((this.m_listUIInput != null) && (this.m_listUIInput.Count != 0))
            {
                protocol.C2SClientLogRequest request = new protocol.C2SClientLogRequest();
                for (int i = 0; i < this.m_listUIInput.Count; i++)
                {
                    request.ui_log.Add(((int) this.m_listUIInput[i]).ToString());
                }
                RpcNet.stubPlayerS.ClientLog(RpcNet.Instance.SetCallBack(null, ServerType.GateServer), request, null);
                this.m_listUIInput.Clear();
            }
        }

        public void AddUIOperateData(EUIInputType UIInput)
        {
            this.m_listUIInput.Add(UIInput);
        }
    }
}
