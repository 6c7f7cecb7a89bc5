/// <summary>
/// What a discount applies to; None is 0, the default.
/// </summary>
public enum EDiscountType
{
	None,
	CardPrice,
	StandardProject
}
