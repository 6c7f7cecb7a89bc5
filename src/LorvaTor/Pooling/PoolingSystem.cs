/*
 * Module entry that only supplies a description for the pooling helpers.
 */
using UnityEngine;
namespace LorvaTor.Pooling
{
    public class PoolingSystem : BaseModule
    {
        public override string GetModuleDescription()
        {
            return "Contains helpers to easily pool Prefabs/GameObjects.";
        }
    }
}
