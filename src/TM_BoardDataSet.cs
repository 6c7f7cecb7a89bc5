using UnityEngine;

/// <summary>
/// A ScriptableObject asset that groups one board's achievements, standard projects, grid and
/// visuals.
/// </summary>
[CreateAssetMenu(fileName = "New Board DataSet", menuName = "TM Data Sets/Board DataSet")]
/// <summary>
/// Data set that maintains data regarding the current board.
/// </summary>
public class TM_BoardDataSet : ScriptableObject
{
    /// <summary>
    /// Data regarding achievements.
    /// </summary>
    public TM_AchievementDataInfo AchievementsDataInfo = new TM_AchievementDataInfo();

    /// <summary>
    /// Data regarding standard projects.
    /// </summary>
    public TM_StandardProjectDataSet StandardProjectDataSet = new TM_StandardProjectDataSet();

    /// <summary>
    /// Data set for achievements UI.
    /// </summary>
    public TM_AchievementDataSet_UI AchievementsDataInfoUI;

    /// <summary>
    /// The hexagonal grid of this board (grids hold tile data).
    /// </summary>
    public HexagonalGridDataSet GridDataSet;

    /// <summary>
    /// The texture that represents the board's ground.
    /// </summary>
    public Texture BoardGroundTexture;

    /// <summary>
    /// The texture that represents the board's stars.
    /// </summary>
    public Texture StarsTexture;

    /// <summary>
    /// The color that represents the background of the board (in case the board is small and it needs background color).
    /// </summary>
    public Color BoardColor;
}
