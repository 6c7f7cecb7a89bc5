/*
 * Stores one global-parameter bonus as a bonus type and a quantity, read from the BonusType and
 * ResourceValue of a TM_GlobalResourceBonus. Copy builds a new instance holding both values
 * through the private constructor.
 */
using UnityEngine;


public class TM_GlobalParameterBonusData : BaseData
{
    public EBonusType          BonusType;
    public int                 BonusQuantity;


    private TM_GlobalParameterBonusData()
    {}

    public TM_GlobalParameterBonusData(TM_GlobalResourceBonus aBonusData)
    {
        BonusType     = aBonusData.BonusType;
        BonusQuantity = aBonusData.ResourceValue;
    }

    protected override BaseData Copy()
    {
        return new TM_GlobalParameterBonusData
        {
            BonusType     = this.BonusType,
            BonusQuantity = this.BonusQuantity,
        };
    }
};
