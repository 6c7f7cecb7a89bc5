namespace TorsaNix.Foundation
{
    /// <summary>
    /// Interface for a setting class
    /// </summary>
    public interface IBaseSetting
    {
        /// <summary>
        /// clear all the cached setting
        /// </summary>
        void Clear();
    }
}
