/*
 * Holds string constants used as atlas names.
 */
using Nino.Serialization;
using System.Runtime.CompilerServices;

 
public static class AtlasConst
{
	public const string Common = "Common";
	/// <summary>
	/// The value reverses the field name's word order, as ItemIcon's does.
	/// </summary>
	public const string HeadIcon= "IconHead";
	public const string Exercise = "Exercise";
	public const string ItemIcon = "IconItem";
	public const string LimitTask= "LimitTask";
}
