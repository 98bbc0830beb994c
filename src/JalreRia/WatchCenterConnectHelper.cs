/*
 * Logs in to the watch center through the gate server and runs a caller's action once logged in.
 * Connect either calls the action at once or stores it and sends a login request. The login
 * response only sets connected, and the stored action runs on the next Update after that, so
 * Update must be polled. Disconnect sends a logout only while connected.
 */
namespace JalreRia
{
    using System;
    using GameData;
    using net;
    using ProtoBuf;
    using protocol;

    internal class WatchCenterConnectHelper
    {
        private Action callback = null;
        private bool connected = false;


        public void Connect(Action _callback )
        {
            if (connected)
            {
                _callback();
            }
            else
            {
                // A second Connect before the login response replaces the stored action, so only
                // the latest one runs.
                callback = _callback;
                OnReqLoginGateCenter();
            }
        }

        public void Disconnect()
        {
            if (connected)
            {
                // Cleared before the logout is sent, so a Connect made meanwhile sends a fresh
                // login instead of calling back at once.
                connected = false;
                OnReqLogoutGateCenter();
            }
        }

        public void Update()
        {
            if (callback != null && connected)
            {
                callback();
                callback = null;
            }
        }

        void OnReqLoginGateCenter()
        {
            var req = new C2NLoginGateWatchCenterRequest();
            RpcNet.stubGateS.LoginGateWatchCenter(RpcNet.Instance.SetCallBack(OnResLoginGateCenter, ServerType.GateServer), req, null);
        }

        void OnResLoginGateCenter(IExtensible requestStub, IExtensible responseStub, IExtensible errorStub)
        {
            if (errorStub != null)
            {
                protocol.Error proError = (protocol.Error)errorStub;
                // On an error, connected stays false and the stored action is kept, so it runs
                // only if a later login succeeds.
                LSLog.LogError("OnResLoginGateCenter ErrorCode : " + proError.code);
            }
            else if (responseStub == null)
            {
                LSLog.LogError("OnResLoginGateCenter responseStub == null");
                return;
            }
            else
            {
                connected = true;
            }
        }

        void OnReqLogoutGateCenter()
        {
            var req = new C2NLogoutGateWatchCenterRequest();
            RpcNet.stubGateS.LogoutGateWatchCenter(RpcNet.Instance.SetCallBack(OnResLogoutGateWatchCenter, ServerType.GateServer), req, null);
        }

        void OnResLogoutGateWatchCenter(IExtensible requestStub, IExtensible responseStub, IExtensible errorStub)
        {
            if (errorStub != null)
            {
                protocol.Error proError = (protocol.Error)errorStub;
                LSLog.LogError("OnResLoginGateCenter ErrorCode : " + proError.code);
            }
            else if (responseStub == null)
            {
                LSLog.LogError("OnResLoginGateCenter responseStub == null");
                return;
            }
            else
            {
                // Reached only when the logout reply has no error, so connected is false either
                // way after a Disconnect.
                connected = false;
            }
        }
    }

}
