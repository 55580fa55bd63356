/*
 * Shared static language state: the selected language name, a private settings string, a list of
 * language_obj entries, and fourteen constant language names.
 */
using System.Collections.Generic;
using UnityEngine;
public partial class string_localized
{
	/// <summary>
	/// Public and static, so any code can change it; it is null until assigned.
	/// </summary>
	public static string language_selected;

	private static string SETTING_LANGUAGE;

	/// <summary>
	/// Null until a list is assigned.
	/// </summary>
	public static List<language_obj> LIST_LANGUAGE_OBJ;

	private const string EN = "English";
	private const string RU = "Russian";
	private const string PO = "Portuguese";
	private const string VN = "Vietnamese";
	private const string TR = "Turkish";
	private const string DE = "German";
	private const string FR = "French";
	private const string ES = "Spanish";
	private const string KR = "Korean";
	private const string JP = "Japanese";
	private const string CN = "ChineseSimplified";
	private const string TW = "ChineseTraditional";
	private const string IT = "Italian";
	private const string ID = "Indonesian";
}
