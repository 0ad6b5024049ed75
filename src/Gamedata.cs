/*
 * Holds save progress as public string fields that JsonUtility fills by field name from one JSON
 * line of savegame.json. cgui2 and cgui3 count a stage as completed when its field equals the
 * stage number as text, e.g. savestage12 == "12".
 */
using System;




[Serializable]
public class Gamedata
{
    /// <summary>
    /// Values are compared as exact strings, so "5" marks stage 5 but "05" does not.
    /// </summary>
    public string savestage1;
    public string savestage2;
    public string savestage3;
    public string savestage4;
    public string savestage5;
    public string savestage6;
    public string savestage7;
    public string savestage8;
    public string savestage9;
    public string savestage10;

    public string savestage11;
    public string savestage12;
    public string savestage13;
    public string savestage14;
    public string savestage15;
    public string savestage16;
    public string savestage17;
    public string savestage18;
    public string savestage19;
    public string savestage20;

    public string savestage21;
    public string savestage22;
    public string savestage23;
    public string savestage24;
    public string savestage25;
    public string savestage26;
    public string savestage27;
    public string savestage28;
    public string savestage29;
    public string savestage30;

    public string saveDay1;
    public string saveDay2;

}
