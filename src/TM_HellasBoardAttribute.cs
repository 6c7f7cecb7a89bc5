/// <summary>
/// Empty marker attribute; it carries no data and has no behaviour.
/// </summary>
public class TM_HellasBoardAttribute : System.Attribute {
    public TM_HellasBoardAttribute() {
    }
}
