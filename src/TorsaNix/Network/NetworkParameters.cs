using System;
using System.Collections.Generic;
using UnityEngine;

namespace TorsaNix.Network
{
    /// <summary>
    /// Where and as whom the game talks to its online services: the REST API's address and client
    /// credentials, and the scalable server's host for each environment. Every address is a
    /// setting of this asset; none is written in code.
    /// </summary>
    [CreateAssetMenu(menuName = "Nordadex.net/NetworkParameters")]
    public class NetworkParameters : ScriptableObject
    {
        [Serializable]
        public class RestApiEnvironment
        {
            public ScalableServerEnvironment scalableServerEnvironment;
            public string baseUrl;
        }

        [SerializeField] private ScalableServerEnvironment _scalableServerEnvironment = ScalableServerEnvironment.Production;
        [SerializeField] private List<ScalableServerCredentials> _scalableServerCredentials = new List<ScalableServerCredentials>();
        [SerializeField] private List<RestApiEnvironment> _restApiEnvironments = new List<RestApiEnvironment>();
        [SerializeField] private List<RestAPIClientCredentials> _restApiClientCredentials = new List<RestAPIClientCredentials>();
        [SerializeField] private string _gameType = null;
        [SerializeField] private float _pingDelay = 10.0f;
        [SerializeField] private float _connectionTimeout = 10.0f;
        [SerializeField] private float _delayedDisconnectionTime = 60.0f;

        #region Properties

        public ScalableServerEnvironment ScalableServerEnvironment
        {
            get { return _scalableServerEnvironment; }
            set { _scalableServerEnvironment = value; }
        }

        public List<ScalableServerCredentials> AllScalableServerCredentials => _scalableServerCredentials;

        //! The credentials of the current environment; null when the asset lists none for it
        public ScalableServerCredentials ScalableServerCredentials =>
            _scalableServerCredentials.Find(c => c.scalableServerEnvironment == _scalableServerEnvironment);

        public string HostName => ScalableServerCredentials?.HostName;
        public int HostPort => ScalableServerCredentials?.HostPort ?? 0;

        //! Name of the game the servers know it by
        public string GameType
        {
            get { return _gameType; }
            set { _gameType = value; }
        }

        //! Seconds between two pings to the scalable server
        public float PingDelay => _pingDelay;

        //! Seconds a connection attempt may take
        public float ConnectionTimeout => _connectionTimeout;

        //! Seconds the connection stays up once the application goes to background
        public float DelayedDisconnectionTime => _delayedDisconnectionTime;

        public string ClientId => _ClientCredentials().ClientId;
        public string ClientSecret => _ClientCredentials().ClientSecret;

        #endregion

        #region Methods

        //! Base URL of the REST API for the current environment, with no trailing slash
        public string RestAPIBaseUrl()
        {
            var environment = _restApiEnvironments.Find(e => e.scalableServerEnvironment == _scalableServerEnvironment);
            return environment?.baseUrl?.TrimEnd('/') ?? "";
        }

        //! The credentials for this platform, else the first listed
        private RestAPIClientCredentials _ClientCredentials()
        {
            foreach (var credentials in _restApiClientCredentials)
            {
                if (credentials.runtimePlatform == Application.platform)
                    return credentials;
            }
            return _restApiClientCredentials.Count > 0 ? _restApiClientCredentials[0] : default(RestAPIClientCredentials);
        }

        #endregion
    }
}
