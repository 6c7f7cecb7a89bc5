/*
 * Holds one player's color choice and assigns colors to a group. GetPlayerColorOrder works in two
 * passes over the palette Blue, Green, Grey, Red, Yellow. First, players with a fixed choice, in
 * list order, each take the first color of their preferred order that is still free. Then the
 * random players take the remaining colors from the front of the palette. The result is indexed by
 * LocalId - 1, so LocalIds must run from 1 to the player count.
 */
using System.Collections.Generic;

public class PlayerColorPreference
{
    private UserGameData m_userData;

    public int UserId { get; private set; }
    public int LocalId { get; private set; }

    /// <summary>
    /// Whether the player chose a random color
    /// </summary>
    public bool Random { get; private set; }

    public EPlayerColor[] PreferredOrder { get; private set; }

    public PlayerColorPreference(int userId, int localId)
    {
        UserId = userId;
        LocalId = localId;
    }

    /// <summary>
    /// A null userData is treated as a random color with no order.
    /// </summary>
    public void Setup(UserGameData userData)
    {
        if (userData == null)
        {
            Random = true;
            PreferredOrder = null;
            return;
        }
        Random = userData.RandomColor;
        PreferredOrder = userData.ColorOrderPreference;
    }

    public static EPlayerColor[] GetPlayerColorOrder(List<PlayerColorPreference> playerPreferences)
    {
        EPlayerColor[] order = new EPlayerColor[playerPreferences.Count];
        List<EPlayerColor> orderColors = new List<EPlayerColor>()
        {
            EPlayerColor.Blue,
            EPlayerColor.Green,
            EPlayerColor.Grey,
            EPlayerColor.Red,
            EPlayerColor.Yellow
        };
        for (int i = 0; i < playerPreferences.Count; i++)
        {
            PlayerColorPreference currPref = playerPreferences[i];
            // If none of a player's preferred colors is still free, their slot keeps the array's
            // default value. For example, when two players both prefer only Red, the second gets
            // no color.
            if (!currPref.Random)
            {
                for (int j = 0; j < currPref.PreferredOrder.Length; j++)
                {
                    int index = orderColors.IndexOf(currPref.PreferredOrder[j]);
                    if (index >= 0)
                    {
                        order[currPref.LocalId - 1] = orderColors[index];
                        orderColors.RemoveAt(index);
                        break;
                    }
                }
            }
        }

        for (int i = 0; i < playerPreferences.Count; i++)
        {
            PlayerColorPreference currPref = playerPreferences[i];
            if (currPref.Random)
            {
                // More random players than remaining colors makes orderColors[0] throw.
                order[currPref.LocalId - 1] = orderColors[0];
                orderColors.RemoveAt(0);
            }
        }
        return order;
    }
}
