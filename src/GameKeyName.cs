/*
 * Shared separator sets; when an array holding several characters is passed to string.Split, the
 * string breaks at any of them.
 */
using UnityEngine;

public class GameKeyName
{
    /// <summary>
    /// Every caller shares these arrays, so their elements must stay unchanged; several sets reuse
    /// one character, as '|' here and in Record_One.
    /// </summary>
    public static readonly char[] ParallelSuffix = new char[] { '|' };
    public static readonly char[] PlotSuffix = new char[] { '|', '_' };
    public static readonly char[] Serialsuffix = new char[] { ':', '^', ',', '_' };
    /// <summary>
    /// "a:b^c" splits into "a", "b", "c"; Serialsuffix also breaks at ',' and '_'.
    /// </summary>
    public static readonly char[] StorySerialsuffix = new char[] { ':', '^' };
    public static readonly char[] SectionSuffix = new char[] { '*' };
    public static readonly char[] Record_One = new char[] { '|' };
    public static readonly char[] Record_Two = new char[] { '&' };
    public static readonly char[] Record_Three = new char[] { '$' };
    public static readonly char[] Record_Four = new char[] { '*' };
    public static readonly char[] Record_Five = new char[] { '_' };
    public static readonly char[] Record_Six = new char[] { '^' };
    public static readonly char[] Record_Seven = new char[] { '%' };
    public static readonly char[] Record_Eight = new char[] { '+' };
    public static readonly char[] Record_Nine = new char[] { '#' };
    public static readonly char[] Record_Ten = new char[] { ':' };
    public static readonly char[] Slash = new char[] { '/' };
    public static readonly char[] Comma = new char[] { ',' };
    /// <summary>
    /// "12-30_45:10" splits into "12", "30", "45", "10".
    /// </summary>
    public static readonly char[] Record_Time = new char[] { '-', '_', ':' };
    public static readonly char[] Record_TimeCfg = new char[] { '-', ' ', ':', ',' };


    /// <summary>
    /// A string, not a char array, holding the same character as SectionSuffix and Record_Four.
    /// </summary>
    public const string KEYNAME_RANK = "*";
}
