/// <summary>
/// Standard projects numbered 1 to 7 after None (0); Count is 8, one past BufferGas.
/// </summary>
public enum EStandardProject
{
    None = 0,
    SellPatents = 1,
    PowerPlant = 2,
    Asteroid = 3,
    Aquifer = 4,
    Greenery = 5,
    City = 6,
    BufferGas = 7,
    Count
}
