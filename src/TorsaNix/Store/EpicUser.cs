#if UNITY_EDITOR_WIN || UNITY_STANDALONE_WIN

using System;
using UnityEngine;
using Epic.OnlineServices;
using Epic.OnlineServices.Auth;
using Epic.OnlineServices.UserInfo;
using TorsaNix.Utils;

namespace TorsaNix.Store
{
    // Custom User data to use it when doing a login
    public class EpicUserData
    {
        public Credentials credentials;
        public LoginCredentialType loginType;

        public EpicUserData(Credentials _credentials)
        {
            credentials = _credentials;
        }
    }

    public class EpicUser
    {
        #region ATTRIBUTES

        private const string m_moduleDebug = "EpicUser";

        public static readonly EpicAccountId INVALID_USERID = new EpicAccountId(IntPtr.Zero);
        public static readonly ProductUserId INVALID_PRODUCT_USERID = new ProductUserId(IntPtr.Zero);

        private AuthInterface m_authInterface = null;
        private UserInfoInterface m_userInfoInterface = null;
        private Epic.OnlineServices.Connect.ConnectInterface m_connectInterface = null;

        private EpicAccountId m_epicAccountId = null;
        private ProductUserId m_productUserId = null;

        private UserInfoData m_userInfoData = null;

        private Token m_userAuthToken;

        private bool m_deletePersitentAuth = false;

        #endregion

        #region PROPERTIES
        
        public bool IsLogged
        {
            get { return m_epicAccountId != INVALID_USERID; }
        }

        public bool IsConnected
        {
            get { return m_productUserId != INVALID_PRODUCT_USERID; }
        }

        public EpicAccountId AccountId
        {
            get { return m_epicAccountId; }
        }

        public ProductUserId ProductUserId
        {
            get { return m_productUserId; }
        }

        public UserInfoData UserInfoData
        {
            get { return m_userInfoData; }
        }
        #endregion

        public EpicUser(Credentials credentials)
        {
            // Get the EOSSDK interfaces
            m_authInterface = EpicManager.PlatformInterface.GetAuthInterface();
            m_userInfoInterface = EpicManager.PlatformInterface.GetUserInfoInterface();
            m_connectInterface = EpicManager.PlatformInterface.GetConnectInterface();

            m_epicAccountId = INVALID_USERID;
            m_productUserId = INVALID_PRODUCT_USERID;

            InitializeLogin(credentials);
        }

        #region PRIVATE

        /// <summary>
        /// Callback calling the deletes persistent authentication credentials that were stored on the device
        /// Create a new login call after the callback 
        /// </summary>
        /// <param name="deletePersistentAuthCallbackInfo">callbackInfo on delete persistent auth</param>
        private void OnDeletePersistentAuth(DeletePersistentAuthCallbackInfo deletePersistentAuthCallbackInfo)
        {
            EpicUserData data = deletePersistentAuthCallbackInfo.ClientData as EpicUserData;

            if (deletePersistentAuthCallbackInfo.ResultCode == Result.Success)
            {
                GalterixLogger.Info(m_moduleDebug, "Delete Persistent Auth Sucess");
                data.loginType = LoginCredentialType.AccountPortal;
                DoLogin(LoginCredentialType.AccountPortal, null, null, data);
            }
            else if (Common.IsOperationComplete(deletePersistentAuthCallbackInfo.ResultCode))
            {
                GalterixLogger.Info(m_moduleDebug, "Delete Persistent Auth Failed");
                data.loginType = LoginCredentialType.AccountPortal;
                DoLogin(LoginCredentialType.AccountPortal, null, null, data);
            }
        }

        private void InitializeLogin(Credentials credentials)
        {
            EpicUserData data = new EpicUserData(credentials);

            // Developer auth tool
            if (credentials.Type == LoginCredentialType.Developer)
            {
                data.loginType = LoginCredentialType.Developer;
                DoLogin(credentials.Type, credentials.Id, credentials.Token, data);
                return;
            }

            // Epic launcher exchange code
            if (credentials.Type == LoginCredentialType.ExchangeCode)
            {
                data.loginType = LoginCredentialType.ExchangeCode;
                DoLogin(credentials.Type, credentials.Id, credentials.Token, data);
                return;
            }

            // Fallback on the persistent auth stored on the device
            data.loginType = LoginCredentialType.PersistentAuth;
            DoLogin(LoginCredentialType.PersistentAuth, null, null, data);
        }

        /// <summary>
        /// Login to the EOS Auth Interface
        /// </summary>
        private void DoLogin(LoginCredentialType type, string id, string token, object userData)
        {
            EpicUserData data = userData as EpicUserData;

            LoginOptions loginOptions = new LoginOptions()
            {
                Credentials = new Credentials() { Type = type, Id = id, Token = token, ExternalType = ExternalCredentialType.Epic },
                ScopeFlags = AuthScopeFlags.BasicProfile
            };

            m_authInterface.Login(loginOptions, data, OnLoginComplete);
        }

        /// <summary>
        /// Callback uppon login complete
        /// </summary>
        /// <param name="loginCallbackInfo">callbackInfo on login</param>
        private void OnLoginComplete(LoginCallbackInfo loginCallbackInfo)
        {
            EpicUserData data = loginCallbackInfo.ClientData as EpicUserData;
            if (loginCallbackInfo.ResultCode == Result.Success)
            {
                GalterixLogger.Info(m_moduleDebug, "Login succeeded with " + data.loginType.ToString());
                m_epicAccountId = loginCallbackInfo.LocalUserId;
                DoConnect(loginCallbackInfo);
            }
            else if (Common.IsOperationComplete(loginCallbackInfo.ResultCode))
            {
                if (loginCallbackInfo.ResultCode == Result.AuthExpired || loginCallbackInfo.ResultCode == Result.InvalidAuth)
                {
                    GalterixLogger.Info(m_moduleDebug, "Login failed: " + loginCallbackInfo.ResultCode.ToString());

                    // Invalidate the existing persistent auth.
                    DeletePersistentAuthOptions deletePersistentAuthOptions = new DeletePersistentAuthOptions();
                    m_authInterface.DeletePersistentAuth(deletePersistentAuthOptions, data, OnDeletePersistentAuth);
                }
                else if (loginCallbackInfo.ResultCode == Result.AuthExchangeCodeNotFound)
                {
                    // No exchange code found, log in with the persistent auth
                    data.loginType = LoginCredentialType.PersistentAuth;
                    DoLogin(LoginCredentialType.PersistentAuth, null, null, data);
                }
                else
                {
                    GalterixLogger.Error(m_moduleDebug, "Login failed: " + loginCallbackInfo.ResultCode.ToString());
                }
            }
        }

        private void DoConnect(LoginCallbackInfo loginCallbackInfo)
        {
            CopyUserAuthTokenOptions options = new CopyUserAuthTokenOptions();
            Result result = m_authInterface.CopyUserAuthToken(options, m_epicAccountId, out m_userAuthToken);
            object clientData = loginCallbackInfo.ClientData;

            if (result == Result.Success)
            {
                GalterixLogger.Info(m_moduleDebug, "Copy user auth token with sucess");

                Epic.OnlineServices.Connect.LoginOptions connectLoginOptions = new Epic.OnlineServices.Connect.LoginOptions
                {
                    Credentials = new Epic.OnlineServices.Connect.Credentials
                    {
                        Token = m_userAuthToken.AccessToken,
                        Type = ExternalCredentialType.Epic
                    }
                };

                m_connectInterface.Login(connectLoginOptions, clientData, OnConnect);
            }
            else if (Common.IsOperationComplete(result))
            {
                GalterixLogger.Error(m_moduleDebug, String.Format("Copy user auth token failed : {0}", result));
                return;
            }
        }

        private void OnConnect(Epic.OnlineServices.Connect.LoginCallbackInfo loginCallbackInfo)
        {
            if (loginCallbackInfo.ResultCode == Result.Success)
            {
                GalterixLogger.Debug(m_moduleDebug, "Connected with sucess");
                m_productUserId = loginCallbackInfo.LocalUserId;
                DoQueryUserInfo(loginCallbackInfo.ClientData);
            }
            else if (loginCallbackInfo.ResultCode == Result.InvalidUser)
            {
                GalterixLogger.Info(m_moduleDebug, "Invalid User, connect requires creating a new user.");
                // The user isn't recognized by Epic. Call CreateUser to add a new account.
                Epic.OnlineServices.Connect.CreateUserOptions options = new Epic.OnlineServices.Connect.CreateUserOptions
                {
                    ContinuanceToken = loginCallbackInfo.ContinuanceToken
                };

                m_connectInterface.CreateUser(options, loginCallbackInfo.ClientData, OnConnectCreateUser);
            }
            else if (Common.IsOperationComplete(loginCallbackInfo.ResultCode))
            {
                GalterixLogger.Error(m_moduleDebug, String.Format("Try to connect at online service failed : {0}", loginCallbackInfo.ResultCode));
            }
        }

        private void OnConnectCreateUser(Epic.OnlineServices.Connect.CreateUserCallbackInfo createUserCallbackInfo)
        {
            object clientData = createUserCallbackInfo.ClientData;

            if (createUserCallbackInfo.ResultCode == Result.Success)
            {
                GalterixLogger.Info(m_moduleDebug, "CreateUser succeeded");

                // Assign product User ID 
                m_productUserId = createUserCallbackInfo.LocalUserId;

                DoQueryUserInfo(clientData);
            }
            else if (Common.IsOperationComplete(createUserCallbackInfo.ResultCode))
            {
                GalterixLogger.Error(m_moduleDebug, "CreateUser returned " + createUserCallbackInfo.ResultCode);
            }
        }

        private void DoQueryUserInfo(object userData)
        {
            QueryUserInfoOptions options = new QueryUserInfoOptions
            {
                LocalUserId = m_epicAccountId,
                TargetUserId = m_epicAccountId
            };

            m_userInfoInterface.QueryUserInfo(options, userData, OnUserInfoRetrieved);
        }

        private void OnUserInfoRetrieved(QueryUserInfoCallbackInfo queryUserInfoCallbackInfo)
        {
            if (queryUserInfoCallbackInfo.ResultCode == Result.Success)
            {
                // Create a user iten
                CopyUserInfoOptions copyUserInfoOptions = new CopyUserInfoOptions
                {
                    LocalUserId = queryUserInfoCallbackInfo.LocalUserId,
                    TargetUserId = queryUserInfoCallbackInfo.TargetUserId
                };

                Result copyUserInfoResult = m_userInfoInterface.CopyUserInfo(copyUserInfoOptions, out m_userInfoData);
                if (copyUserInfoResult == Result.Success)
                {
                    GalterixLogger.Info(m_moduleDebug, "User info retrieved: " + m_userInfoData.DisplayName);
                }
                else
                {
                    GalterixLogger.Error(m_moduleDebug, String.Format("User info retrieved but could not be copied. {0}", copyUserInfoResult));
                }
            }
            else
            {
                GalterixLogger.Error(m_moduleDebug, "User info retrieval returned: " + queryUserInfoCallbackInfo.ResultCode);
            }
        }

        public void Logout()
        {
            LogoutOptions options = new LogoutOptions
            {
                LocalUserId = m_epicAccountId
            };

            m_authInterface.Logout(options, null, OnLogout);
        }
        #endregion

        #region PUBLIC

        private void OnLogout(LogoutCallbackInfo logoutCallbackInfo)
        {
            if (logoutCallbackInfo.ResultCode == Result.Success)
            {
                GalterixLogger.Info(m_moduleDebug, "Logout out with sucess");
                m_epicAccountId = INVALID_USERID;
                m_productUserId = INVALID_PRODUCT_USERID;
            }
            else if (Common.IsOperationComplete(logoutCallbackInfo.ResultCode))
            {
                GalterixLogger.Info(m_moduleDebug, "Logout out failed");
            }
        }
        #endregion
    }
}
#endif
