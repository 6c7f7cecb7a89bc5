using System;
using System.Collections;
using System.Collections.Generic;
using com.zenmerix;
using TorsaNix.Foundation;
using TorsaNix.Utils;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace TorsaNix.UserInterface
{
    /// <summary>
    /// Shows players' avatars: an image gets the default avatar at once, then the player's own
    /// picture once downloaded. Pictures are kept by URL and URLs by user id.
    /// </summary>
    public class AvatarManager
    {
        private const string _kModuleName = "AvatarManager";

        //! A pending avatar load; Abort leaves the image as it is
        public class RetrievalHandle
        {
            public bool IsAborted { get; private set; }

            public void Abort()
            {
                IsAborted = true;
            }
        }

        private readonly Dictionary<int, string> _urlByUserId = new Dictionary<int, string>();
        private readonly Dictionary<string, Sprite> _spriteByUrl = new Dictionary<string, Sprite>();

        public Sprite defaultAvatar;

        public AvatarManager()
        {
            defaultAvatar = Resources.Load<Sprite>("DefaultAvatar");
        }

        //! Records the avatar URL of each player, for loads by user id
        public void CacheURLForPlayers(IEnumerable<Player> players)
        {
            foreach (var player in players)
            {
                if (!string.IsNullOrEmpty(player.Avatar?.Url))
                    _urlByUserId[player.WWWId] = player.Avatar.Url;
            }
        }

        //! Reports whether every id has a known avatar URL
        public void CacheURLForUserIds(int[] userIds, Action<bool> completion)
        {
            completion?.Invoke(Array.TrueForAll(userIds, _urlByUserId.ContainsKey));
        }

        //! The URL of the avatar's picture, null when there is no avatar
        public string ComputeURLFromAvatar(Avatar avatar)
        {
            return avatar?.Url;
        }

        public void UpdateCacheURLForUserId(int userId, string url)
        {
            _urlByUserId[userId] = url;
        }

        public RetrievalHandle LoadPlayerAvatar(Player player, Image image, Action<bool> completion = null)
        {
            if (!string.IsNullOrEmpty(player?.Avatar?.Url))
                _urlByUserId[player.WWWId] = player.Avatar.Url;
            return LoadPlayerAvatar(player?.WWWId ?? 0, image, completion);
        }

        //! A player with no known picture keeps the default avatar; completion gets false when a picture could not be downloaded
        public RetrievalHandle LoadPlayerAvatar(int userId, Image image, Action<bool> completion = null)
        {
            var handle = new RetrievalHandle();
            image.sprite = defaultAvatar;

            string url;
            if (!_urlByUserId.TryGetValue(userId, out url))
            {
                completion?.Invoke(true);
                return handle;
            }

            Sprite sprite;
            if (_spriteByUrl.TryGetValue(url, out sprite))
            {
                image.sprite = sprite;
                completion?.Invoke(true);
                return handle;
            }

            CoreApplication.ExecuteCoroutine(_Download(url, image, handle, completion));
            return handle;
        }

        private IEnumerator _Download(string url, Image image, RetrievalHandle handle, Action<bool> completion)
        {
            var request = UnityWebRequest.Get(url);
            yield return request.SendWebRequest();

            if (handle.IsAborted)
                yield break;

            var texture = new Texture2D(2, 2);
            bool success = request.responseCode == 200 && texture.LoadImage(request.downloadHandler.data);
            if (success)
            {
                var sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                _spriteByUrl[url] = sprite;
                if (image != null)
                    image.sprite = sprite;
            }
            else
            {
                GalterixLogger.Warning(_kModuleName, $"Avatar download failed ({request.responseCode}): {url}");
            }
            completion?.Invoke(success);
        }
    }
}
