using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using com.zenmerix.async;
using com.zenmerix.mm;
using Google.Protobuf;
using LorvaTor.ScreenModule;
using TMPro;
using TorsaNix.Foundation;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in keeps its scenes and clocks in static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>What the tests share: a boot as the start's, frames, the shown screens, a player's clicks and taps, a free port and a plain client of the game server.</summary>
    internal static class TestHost
    {
        /// <summary>Points the data folder (Application.persistentDataPath) at a new empty folder, as a fresh machine has; returns it.</summary>
        internal static string NewDataFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Environment.SetEnvironmentVariable("TM_PERSISTENT_DATA_PATH", folder);
            return folder;
        }

        /// <summary>Boots to the main menu as the start does, from a fresh engine; aBeforeBoot sets what the boot objects find (a runtime configuration).</summary>
        internal static void Boot(Action aBeforeBoot = null)
        {
            Reset();
            string assets = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../src/Assets"));
            AssetLoader.Use(assets);
            // The build's platform (a test of the SDK leaves another one there, still open: a new file is written).
            string config = Path.Combine(Application.streamingAssetsPath, "config.cfg");
            File.Delete(config);
            File.Copy(Path.Combine(assets, "StreamingAssets/config.cfg"), config);
            // As the start: the game scene is built from its prefab when the game loads it.
            EngineLoop.BuildScene = name => { if (AssetLoader.Exists("Scenes/" + name)) Object.Instantiate(AssetLoader.Load<GameObject>("Scenes/" + name)); };
            aBeforeBoot?.Invoke();
            Object.Instantiate(AssetLoader.Load<GameObject>("Boot"));
            Frames(600, () => MainMenuScreen.HasBeenShown && SaveGameManager.IsInstantiated);
            Frames(30);
        }

        //! Clears the engine as at quit, so the behaviours that go do not make a new SDK root on their way, and the
        //! next boot plays the intro (once a process) as the first one does
        internal static void Reset()
        {
            // A game left running ends its flow as the game's quit does, so its states' static listeners go
            if (LorvaTor.MonoSingleton<GameManager>.IsInstantiated && GameManager.Instance.Game != null) GameManager.Instance.Game.GameFlow.Stop();
            PropertyInfo quitting = typeof(CoreApplication).GetProperty("IsQuitting");
            quitting.SetValue(null, true);
            EngineLoop.Reset();
            quitting.SetValue(null, false);
            typeof(CoreApplication).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            typeof(BackgroundScreen).GetField("m_IsAppBooting", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
            MainMenuScreen.HasBeenShown = false;
        }

        /// <summary>Runs frames of 1/60 s, as fast as they go, until aDone holds or aCount have run.</summary>
        internal static void Frames(int aCount, Func<bool> aDone = null)
        {
            for (int i = 0; i < aCount && (aDone == null || !aDone()); i++) EngineLoop.Tick(1f / 60f);
        }

        //! Runs frames in real time, so network answers arrive, until the condition holds (true) or the frames run out (false)
        internal static bool Frames(Func<bool> aDone, int aMax = 600)
        {
            for (int i = 0; i < aMax; i++)
            {
                if (aDone()) return true;
                EngineLoop.Tick(1f / 60f);
                Thread.Sleep(10);
            }
            return aDone();
        }

        internal static BaseScreen Screen(EScreen aScreen)
        {
            return Object.FindObjectsOfType<BaseScreen>().FirstOrDefault(s => s.ScreenEnumValue == aScreen && s.gameObject.activeInHierarchy);
        }

        internal static bool Shown(EScreen aScreen) { return Screen(aScreen) != null; }

        /// <summary>The first shown control whose path ends with aName or whose label is aName.</summary>
        internal static Selectable Control(string aName)
        {
            return Controls(aName).FirstOrDefault();
        }

        /// <summary>Clicks the n-th shown, interactable control whose path ends with aName or whose label is aName, as a player does; false when there is none.</summary>
        internal static bool Click(string aName, int aNth = 1)
        {
            Selectable control = Controls(aName).Where(c => c.interactable).Skip(aNth - 1).FirstOrDefault();
            if (control != null) Click(control);
            return control != null;
        }

        /// <summary>Clicks the control at that path under aView.</summary>
        internal static void Click(Component aView, string aPath)
        {
            Click(aView.transform.Find(aPath).GetComponent<Selectable>());
        }

        private static void Click(Selectable aControl)
        {
            var click = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left };
            foreach (IPointerClickHandler handler in aControl.GetComponents<IPointerClickHandler>()) handler.OnPointerClick(click);
            Frames(30);
        }

        private static IEnumerable<Selectable> Controls(string aName)
        {
            return Object.FindObjectsOfType<Selectable>().Where(c => PathOf(c.transform).EndsWith("/" + aName)
                || (c.GetComponentInChildren<TMP_Text>()?.text ?? c.GetComponentInChildren<Text>()?.text) == aName);
        }

        internal static string PathOf(Transform aObject)
        {
            return aObject == null ? "" : PathOf(aObject.parent) + "/" + aObject.name;
        }

        /// <summary>Mouse clicks at a screen point (pixels from the bottom left), a press and a release a frame apart, as the start's tap.</summary>
        internal static void Tap(Vector3 aPoint, int aTimes = 1)
        {
            Input.mousePosition = aPoint;
            for (int i = 0; i < aTimes; i++)
            {
                Input.SetMouseButton(0, true);
                Frames(1);
                Input.SetMouseButton(0, false);
                Frames(1);
            }
            Frames(30);
        }

        /// <summary>A tap on the board tile where the main camera sees it, as the start's tile command.</summary>
        internal static void Tap(HexagonalBoardTile aTile)
        {
            Camera camera = Camera.main;
            Vector3 local = Quaternion.Inverse(camera.transform.rotation) * (aTile.transform.position - camera.transform.position);
            float tan = (float)Math.Tan(camera.fieldOfView * 0.5f * Mathf.Deg2Rad);
            Tap(new Vector3((local.x / (local.z * tan * camera.aspect) + 1f) / 2f * camera.pixelWidth, (local.y / (local.z * tan) + 1f) / 2f * camera.pixelHeight, 0f));
        }

        /// <summary>Plays the human's part until aDone: keeps the offered corporation and cards, answers popups, passes.</summary>
        internal static void Play(Func<bool> aDone)
        {
            for (int i = 0; i < 3000 && !(GameManager.Instance.Game != null && GameManager.Instance.Game.InitializationComplete && aDone()); i++)
            {
                EngineLoop.Tick(0.1f);
                if (i % 5 != 0) continue;
                if (Shown(EScreen.GenericPopup)) { if (!Click("OK")) Click("Yes"); }
                else if (Shown(EScreen.CorporationSelectionPopup)) Click("Confirm");
                else if (Shown(EScreen.CardSelectionScreen)) Click("DoneButton");
                else if (Shown(EScreen.HUDScreen) && GameManager.Instance.Game.GameFlow.CurrentPhase == EStateMachine.Action) Click("EndTurnPanel");
            }
        }

        /// <summary>Plays the human's part until the game is in that phase.</summary>
        internal static void Play(EStateMachine aPhase)
        {
            Play(() => GameManager.Instance.Game.GameFlow.CurrentPhase == aPhase);
        }

        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        //! A player without the game: signs in through the REST API and speaks the game server's protocol (frames of a
        //! 4-byte length and a message); what it receives is kept in order
        internal sealed class PlainClient : IDisposable
        {
            private readonly TcpClient m_Tcp;
            private readonly SslStream m_Stream;
            private readonly List<Message> m_Received = new List<Message>();

            public PlainClient(int aRestPort, int aGamePort, string aLogin)
            {
                var form = new FormUrlEncodedContent(new Dictionary<string, string> { { "grant_type", "password" }, { "client_id", "game-client" },
                    { "client_secret", "game-secret" }, { "username", aLogin }, { "password", "secret" } });
                string json = new HttpClient().PostAsync("http://127.0.0.1:" + aRestPort + "/main/v2/oauth/token", form).Result.Content.ReadAsStringAsync().Result;
                string token = System.Text.Json.JsonDocument.Parse(json).RootElement.GetProperty("access_token").GetString();
                m_Tcp = new TcpClient("127.0.0.1", aGamePort);
                m_Stream = new SslStream(m_Tcp.GetStream(), false, (sender, certificate, chain, errors) => true);
                m_Stream.AuthenticateAsClient("127.0.0.1");
                new Thread(Read) { IsBackground = true }.Start();
                Send(new Message { AsyncAuthRequest = new AsyncAuthRequest { PartnerToken = new PartnerToken { Token = token }, GameType = StandInServer.GameServer.GameType } });
            }

            public void Send(Message aMessage)
            {
                byte[] payload = aMessage.ToByteArray();
                m_Stream.Write(new[] { (byte)(payload.Length >> 24), (byte)(payload.Length >> 16), (byte)(payload.Length >> 8), (byte)payload.Length });
                m_Stream.Write(payload);
            }

            /// <summary>The first received message of that kind that was not taken yet; null when there is none.</summary>
            public Message Take(Message.RequestOneofCase aCase)
            {
                lock (m_Received) { Message message = m_Received.FirstOrDefault(m => m.RequestCase == aCase); m_Received.Remove(message); return message; }
            }

            private void Read()
            {
                try
                {
                    while (true)
                    {
                        byte[] header = ReadExactly(4);
                        Message message = Message.Parser.ParseFrom(ReadExactly(header[0] << 24 | header[1] << 16 | header[2] << 8 | header[3]));
                        lock (m_Received) m_Received.Add(message);
                    }
                }
                catch (Exception) { }   // closed
            }

            private byte[] ReadExactly(int aSize)
            {
                var buffer = new byte[aSize];
                m_Stream.ReadExactly(buffer, 0, aSize);
                return buffer;
            }

            public void Dispose() { m_Tcp.Close(); }
        }
    }
}
