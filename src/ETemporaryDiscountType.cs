/// <summary>
/// What a temporary discount covers: Card (0) or GlobalParameter.
/// </summary>
public enum ETemporaryDiscountType
{
	Card,
	GlobalParameter
}
