/*
 * Tests the network layer against servers on the loopback address. The REST test runs an
 * HttpListener on a free port; its thread records each request line and answers with a token, a
 * ranks page or an API error. That host is inserted as the first REST environment so the endpoints
 * reach it. The connection test runs a TLS server that reads one length-prefixed protobuf message
 * and answers it, and checks that the client refuses a server whose public key is not pinned.
 * Results arrive through callbacks, so both tests poll frames until a flag is set.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using com.zenmerix.mm;
using Google.Protobuf;
using TorsaNix.Analytics;
using TorsaNix.Foundation;
using TorsaNix.Network;
using TorsaNix.Network.RestApi;
using TorsaNix.Network.ScalableServer;
using TorsaNix.Utils;
using UnityEngine;
using Xunit;
using Assert = Xunit.Assert;

namespace Game.Tests
{
    public class TorsaNixTests
    {
        public TorsaNixTests()
        {
            EngineLoop.Reset();
            // The platform manager quits the application when the install has no platform config
            System.IO.Directory.CreateDirectory(Application.streamingAssetsPath);
            System.IO.File.WriteAllText(System.IO.Path.Combine(Application.streamingAssetsPath, "config.cfg"), "NONE");
            // A fresh root for the SDK: the teardown above can leave CoreApplication.Instance on a copy
            // that a disabled hub asked for while the old one was going (no scene holds it).
            new GameObject("CoreApplication").AddComponent<CoreApplication>();
        }

        [Fact]
        public void RestCallsSendTheTokenToTheSetHostAndAnswerTheParsedPageOrTheApiError()
        {
            var requests = new ConcurrentQueue<string>();
            string baseUrl = "http://127.0.0.1:" + TestHost.FreePort();
            var server = new HttpListener();
            server.Prefixes.Add(baseUrl + "/");
            server.Start();
            // The thread serves requests until the listener is closed, which makes GetContext
            // throw the exception caught below. Being a background thread, it cannot keep the
            // process alive after a failed test.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = server.GetContext();
                        string url = context.Request.RawUrl;
                        // Each request is kept as method, raw path with query, and Authorization
                        // header, the form the ranks assertion matches.
                        requests.Enqueue($"{context.Request.HttpMethod} {url} {context.Request.Headers["Authorization"]}");
                        byte[] body = Encoding.UTF8.GetBytes(url.Contains("/oauth/token") ? "{\"access_token\":\"t1\",\"expires_in\":3600}"
                            : url.Contains("/ranks") ? "{\"data\":{\"total\":40,\"_links\":{\"next\":{\"href\":\"n\"}},\"ranks\":[{\"user_id\":7,\"login_name\":\"ann\",\"rank\":1,\"rankscore\":1510.7,\"nbgames\":30}]}}"
                            : "{\"error\":\"not_found\",\"status\":404,\"error_code\":12}");
                        // Paths other than token and ranks get the error body, and award paths
                        // also get status 404. So the award call ends in an API error carrying
                        // 404, not_found and 12.
                        context.Response.StatusCode = url.Contains("/awards") ? 404 : 200;
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }
                catch (HttpListenerException) { } // closed at the end of the test
            }) { IsBackground = true }.Start();
            NetworkParameters parameters = CoreApplication.Instance.NetworkParameters;
            // The environment list is private and is reached by reflection. The local host is
            // inserted at index zero for the current scalable-server environment, ahead of any
            // existing entry.
            var environments = (List<NetworkParameters.RestApiEnvironment>)typeof(NetworkParameters).GetField("_restApiEnvironments", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(parameters);
            environments.Insert(0, new NetworkParameters.RestApiEnvironment { scalableServerEnvironment = parameters.ScalableServerEnvironment, baseUrl = baseUrl });

            PaginatedResult<GameRanksFetchData> ranks = null;
            WebError error = null;
            new GameRanksFetchEndpoint("SomeGame", RankingType.established, 0, 20).Execute((result, webError) => { ranks = result; error = webError; });
            Assert.True(TestHost.Frames(() => ranks != null, 500));
            GameRanksFetchData first = Assert.Single(ranks.Elements);
            // The rank score 1510.7 is expected back as 1510, the total 40 comes from the data's
            // total field, and the next link makes Next non-null.
            Assert.Equal(("ann", 1510, 40, true), (first.Name, first.Score, ranks.TotalElement, ranks.Next != null));
            // The bearer value t1 is the token route's answer, so the ranks request can only match
            // after a token was fetched from this host.
            Assert.Contains("GET /main/v1/game/SomeGame/ranks?flag_type=established&offset=0&limit=20 Bearer t1", requests);

            new UserAwardGetListEndpoint(7, "SomeGame").Execute((result, webError) => error = webError);
            Assert.True(TestHost.Frames(() => error != null, 500));
            var apiError = Assert.IsType<ApiResponseError>(error);
            Assert.Equal((404, "not_found", 12), (apiError.status, apiError.error, apiError.error_code));
            server.Close();
        }

        [Fact]
        public void ServerConnectionExchangesFramedMessagesOnlyWithAPinnedServer()
        {
            using RSA key = RSA.Create(2048);
            X509Certificate2 certificate = new CertificateRequest("CN=server", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
                .CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
            // The certificate is exported with its private key and loaded back from PKCS#12 before
            // it serves TLS.
            certificate = X509CertificateLoader.LoadPkcs12(certificate.Export(X509ContentType.Pfx), null);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string serverGot = null;
            new Thread(() =>
            {
                while (true)
                {
                    var stream = new SslStream(listener.AcceptTcpClient().GetStream());
                    var header = new byte[4];
                    // A failed handshake, as with the client whose pin does not match, abandons
                    // that connection and waits for the next one.
                    try { stream.AuthenticateAsServer(certificate); stream.ReadExactly(header); } catch (Exception) { continue; }
                    // The four header bytes form a big-endian length; for example, bytes 0, 0, 1,
                    // 2 give 256 + 2 = 258.
                    var payload = new byte[header[0] << 24 | header[1] << 16 | header[2] << 8 | header[3]];
                    stream.ReadExactly(payload);
                    Message ping = Message.Parser.ParseFrom(payload);
                    serverGot = ping.RequestCase + " " + ping.RequestNumber;
                    byte[] reply = new Message { RequestNumber = 777, PingRequest = new PingRequest { Timestamp = ping.PingRequest.Timestamp } }.ToByteArray();
                    // The first four zero bytes make a zero-length frame. The next four are the
                    // reply's header, which carries the length in its last byte only, so the reply
                    // must stay under 256 bytes.
                    stream.Write(new byte[] { 0, 0, 0, 0, 0, 0, 0, (byte)reply.Length }); // an empty frame first, which the client skips
                    stream.Write(reply);
                }
            }) { IsBackground = true }.Start();

            // Builds parameters with one credential for the current scalable-server environment,
            // pointing at the listener's port and pinned to the given key.
            ServerConnection Connection(string pinnedKey)
            {
                var parameters = ScriptableObject.CreateInstance<NetworkParameters>();
                parameters.AllScalableServerCredentials.Add(new ScalableServerCredentials { scalableServerEnvironment = parameters.ScalableServerEnvironment,
                    HostName = "127.0.0.1", HostPort = ((IPEndPoint)listener.LocalEndpoint).Port, _pinPublicKeys = new[] { pinnedKey } });
                return new ServerConnection(parameters);
            }

            // The key 00 cannot match the certificate's public key, so connecting fails and raises
            // the failure event.
            ServerConnection refused = Connection("00");
            bool failed = false;
            refused.FailedToConnectToServer += () => failed = true;
            refused.Connect();
            Assert.True(TestHost.Frames(() => failed, 500));

            ServerConnection connection = Connection(certificate.GetPublicKeyString());
            long sentId = 0, receivedId = -1;
            // The ping is sent only after the connection is up. The assertion expects the reply's
            // packet id to equal the id SendPingRequest returned, while 777 is the request number
            // the server stamps in.
            connection.ConnectedToServer += () => sentId = connection.SendPingRequest();
            connection.DidReceiveRequest += (message, packetId) => receivedId = packetId;
            connection.Connect();
            Assert.True(TestHost.Frames(() => receivedId >= 0, 500));
            Assert.Equal(("PingRequest 777", sentId), (serverGot, receivedId));
            connection.Dispose();
        }
    }
}
