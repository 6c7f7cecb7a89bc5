/// <summary>
/// Easing function mapping a normalized time to an eased value.
/// </summary>
public delegate float Easer(float t);
