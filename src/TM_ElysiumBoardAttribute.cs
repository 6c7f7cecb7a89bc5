/// <summary>
/// Marker attribute with no members; only its presence on a target matters.
/// </summary>
public class TM_ElysiumBoardAttribute : System.Attribute {
    public TM_ElysiumBoardAttribute() {
    }
}
