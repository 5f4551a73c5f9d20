/*
 * Bundles a suit level with its name and vital, damage and agility rates, all set through one
 * constructor.
 */
using static DfLangLib;

public struct charItemDictionary
{
    public eSuitLevel type;
    public STR name;
    public float vitalRate;
    public float damageRate;
    public float agilityRate;

    public charItemDictionary(eSuitLevel pType, STR pname, float pvitalRate, float pdamageRate, float pspeedRate)
    {
        type = pType;
        name = pname;
        vitalRate = pvitalRate;
        damageRate = pdamageRate;
        // The fifth argument, pspeedRate, is stored as agilityRate.
        agilityRate = pspeedRate;
    }

}
