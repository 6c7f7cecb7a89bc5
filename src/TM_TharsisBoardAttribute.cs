/// <summary>
/// Marker attribute without fields; only whether it is applied matters.
/// </summary>
public class TM_TharsisBoardAttribute : System.Attribute {
    public TM_TharsisBoardAttribute() {
    }
}
