public abstract class BaseData
{
    protected abstract BaseData Copy();
    /// <summary>
    /// Returns a copy of the data that's passed in
    /// Note that T inherits from BaseData
    /// </summary>
    /// <typeparam name="T">Requires data to inherit from BaseData</typeparam>
    /// <returns>Copy of data</returns>
    public T Copy<T>() where T : BaseData
    {
        // ChangeType needs the result to be IConvertible unless it already has type T; a copy of
        // another type fails.
        return (T)System.Convert.ChangeType(Copy(), typeof(T));
    }
}
