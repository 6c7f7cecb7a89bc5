using System;
using System.Collections.Generic;
using UnityEngine;

namespace TorsaNix.Network.ScalableServer.Chat
{
    /// <summary>
    /// The premade sentences of the chat. A sentence is sent as its code alone, and each player reads
    /// it in their own language: TranslationKey is the sentence, TranslationKeyResum its short form
    /// on the buttons.
    /// </summary>
    [CreateAssetMenu(menuName = "Nordadex.net/PremadeSentenceData")]
    public class PremadeSentenceData : ScriptableObject
    {
        [Serializable]
        public struct Data
        {
            public int Code;
            public string TranslationKey;
            public string TranslationKeyResum;
        }

        public List<Data> datas = new List<Data>();
    }
}
