using System;

/// <summary>
/// The record every .dat save file holds through BinaryFormatter. Each file sets only the fields
/// it is about, such as the coins in savegamedata10.dat.
/// </summary>
[Serializable]
public class playerdata
{
    public int coinscount;

    public float castlehelth;
    public string castlelevel;
    public int castlecost;

    public string arrowlevel;
    public int arrowcost;
    public float arrowfiringrate;

    public string strengthlevel;
    public int strengthcost;
    public float arrowstrength;

    public string malevel;
    public int macost;
    public int mavalue;

    public int savecrossbow;

    public int stage2end;
    public int stage9end;
    public int stage10end;
}
