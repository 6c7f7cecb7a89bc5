using System.Collections;
using System.Reflection;
using LorvaTor.ScreenModule;
using TFM;
using TorsaNix.Utils;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Assert = Xunit.Assert;

// The engine stand-in keeps its scenes and clocks in static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class EngineTests
    {
        public EngineTests() { EngineLoop.Reset(); }

        private static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        private static RectTransform Rect(string name, Transform parent, float height)
        {
            var rect = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
            rect.SetParent(parent);
            rect.sizeDelta = new Vector2(10f, height);
            return rect;
        }

        [Fact]
        public void InstantiatedPanelSizesItselfFromItsOwnCopiedChildren()
        {
            var prefab = new GameObject("Panel", typeof(RectTransform));
            RectTransform a = Rect("A", prefab.transform, 50f), b = Rect("B", prefab.transform, 30f);
            var resize = prefab.AddComponent<HUD_ResizeFromRectTransforms>();
            Set(resize, "_rectTransform", prefab.transform);
            Set(resize, "_transformList", new[] { a, b });

            GameObject copy = Object.Instantiate(prefab);
            Assert.Equal("Panel(Clone)", copy.name);
            Assert.Equal(80f, ((RectTransform)copy.transform).sizeDelta.y);   // OnEnable on the copy

            ((RectTransform)copy.transform.GetChild(0)).sizeDelta = new Vector2(10f, 100f);
            EngineLoop.Tick(1f);                                                 // Update, after its 0.8 s delay
            Assert.Equal(130f, ((RectTransform)copy.transform).sizeDelta.y);
            Assert.Equal(80f, ((RectTransform)prefab.transform).sizeDelta.y);   // the original keeps its own children
        }

        [Fact]
        public void CoroutineHelpRunsItsActionAfterTheNestedWaitUnlessDeactivated()
        {
            bool done = false, stoppedDone = false;
            new GameObject().AddComponent<CoroutineHelp>().Init(Wait(1f), () => done = true);
            var stopped = new GameObject().AddComponent<CoroutineHelp>();
            stopped.Init(Wait(1f), () => stoppedDone = true);
            stopped.gameObject.SetActive(false);

            EngineLoop.Tick(0.5f);
            Assert.False(done);
            EngineLoop.Tick(0.6f);
            Assert.True(done);
            Assert.False(stoppedDone);
        }

        [Fact]
        public void GameSceneLoadsOnTheNextFrameAndItsUnloadDestroysItsObjects()
        {
            var map = ScriptableObject.CreateInstance<SceneMap>();
            map.SceneList.Add(new SceneElement { SceneType = EScene.Gamescene, SceneName = "Game" });
            GameObject board = null;
            EngineLoop.BuildScene = name => board = new GameObject(name + " board");
            var scenes = LorvaTor.ScreenModule.SceneManager.Instance;
            scenes.Initialize(map);
            bool loaded = false, unloaded = false;

            scenes.LoadScene(EScene.Gamescene, LoadSceneMode.Additive, () => loaded = true);
            Assert.False(loaded);
            EngineLoop.Tick(0.02f);
            Assert.True(loaded);
            Assert.Equal("Game", board.scene.name);

            scenes.UnloadScene(EScene.Gamescene, () => unloaded = true);
            EngineLoop.Tick(0.02f);
            EngineLoop.BuildScene = null;
            Assert.True(unloaded);
            Assert.True(board == null);
            Assert.True(scenes != null);
        }

        private static IEnumerator Wait(float seconds) { yield return new WaitForSeconds(seconds); }
    }
}
