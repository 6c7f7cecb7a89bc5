/*
 * Tracks a limited number of purchasable achievements as a bitmask of purchased values plus an
 * array of (achievement, player ID) slots. The free count comes from the allowed number minus the
 * set bits in the mask, and PurchaseAchievement writes into the slot just below that count, so
 * slots fill from the end backwards. HasPlayerBoughtAllAchievements reads the slots only once none
 * are free.
 */
using Eppy;
using LorvaTor;
using UnityEngine;

public class TM_GameAchievementsData<T> : BaseData
{
    #region Properties
    public int AllowedAchievements { get; protected set; }
    public int PurchasedAchievements { get; protected set; }
    #endregion

    #region Fields
    protected TupleLH<T, int>[] Achievements = new TupleLH<T, int>[3];
    #endregion
  
    /// <summary>
    /// Leaves AllowedAchievements at 0 with the three-slot array; Copy starts from this and fills
    /// both.
    /// </summary>
    public TM_GameAchievementsData(){}

    public TM_GameAchievementsData(int aAchievementsAvailable)
    {
	    AllowedAchievements = aAchievementsAvailable;
	    Achievements = new TupleLH<T, int>[AllowedAchievements];
    }

    protected override BaseData Copy()
    {
	    var copy = new TM_GameAchievementsData<T>();
	    CopyAchievements(this, copy);
	    return copy;
    }

    protected static void CopyAchievements(TM_GameAchievementsData<T> aSource, TM_GameAchievementsData<T> aTarget)
    {
	    for(int i = 0; i < aSource.Achievements.Length; i++)
	    {
		    aTarget.Achievements[i] = aSource.Achievements[i];
	    }
	    aTarget.AllowedAchievements = aSource.AllowedAchievements;
	    aTarget.PurchasedAchievements = aSource.PurchasedAchievements;
    }

    public int AvailableNumberOfAchievements()
    {
	    // Counts set bits, so each distinct flag counts once; e.g. 3 allowed with mask 0b101 gives
	    // 3 - 2 = 1, and Max clamps a negative result to 0.
	    return Mathf.Max(0, AllowedAchievements - BitMaskHelper.GetBinaryValueAmount(PurchasedAchievements));
    }

    public bool PurchaseAchievement(T aAchievement, int aPlayerID)
    {
	    int achievementsAvailable = AvailableNumberOfAchievements();
	    if (achievementsAvailable > 0)
	    {
		    // The value is unboxed to int and ORed in as a bit flag; e.g. with 3 allowed and none
		    // bought, 3 are free, so the first purchase lands in slot 2.
		    PurchasedAchievements |= (int)(object)aAchievement;
		    // This creates a new object, do not use in-line initialization for this
		    Achievements[achievementsAvailable - 1] = new TupleLH<T,int>(aAchievement, aPlayerID);
		    return true;
	    }
	    return false;
    }

    /// <summary>
    /// Returns the live array rather than a copy, so callers see and can change the slots.
    /// </summary>
    public TupleLH<T,int>[] GetAchievements()
    {
	    return Achievements;
    }

    /// <summary>
    /// True only when no slots are free and every filled slot holds aPlayerID.
    /// </summary>
    public bool HasPlayerBoughtAllAchievements(int aPlayerID)
    {
	    int achievementsUsed = AvailableNumberOfAchievements();
	    if (achievementsUsed > 0)
	    {
		    return false;
	    }

	    foreach (TupleLH<T, int> achievement in GetAchievements())
	    {
		    // The check compares against aPlayerID. Empty slots are
		    // skipped.
		    if (achievement != null && achievement.Item2 != aPlayerID)
		    {
			    return false;
		    }
	    }
	    return true;
    }
}
