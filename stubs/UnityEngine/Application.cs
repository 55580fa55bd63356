// Stand-in for the Unity engine (UnityEngine), which is not here: just what the game's scripts call.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Only some of Unity's SystemLanguage members, in another order, so their numeric values
    /// differ from Unity's.
    /// </summary>
    public enum SystemLanguage
    {
        Arabic, Chinese, English, French, German, Indonesian, Italian, Japanese, Korean, Portuguese,
        Russian, Spanish, Thai, Turkish, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public static class Application
    {
        /// <summary>
        /// Fixed here; Unity gives the version set in the project's Player Settings.
        /// </summary>
        public static string version => "1.0";

        public static string persistentDataPath
        {
            get
            {
                var root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                var path = Path.Combine(string.IsNullOrEmpty(root) ? Path.GetTempPath() : root, "game");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        static SystemLanguage? language;

        // Taken from the machine's UI culture unless set (Host.Reset forgets a set value).
        public static SystemLanguage systemLanguage
        {
            get => language ?? FromCulture(CultureInfo.CurrentUICulture);
            // Unity's systemLanguage has no setter.
            set => language = value;
        }

        internal static void Reset() => language = null;

        static SystemLanguage FromCulture(CultureInfo c)
        {
            if (c.Name == "") return SystemLanguage.English;
            string n = c.Name;
            return c.TwoLetterISOLanguageName switch
            {
                "zh" => !n.Contains("Hans") && (n.Contains("Hant") || n.EndsWith("-TW") || n.EndsWith("-HK") || n.EndsWith("-MO"))
                    ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified,
                "ar" => SystemLanguage.Arabic, "en" => SystemLanguage.English, "fr" => SystemLanguage.French,
                "de" => SystemLanguage.German, "id" => SystemLanguage.Indonesian, "it" => SystemLanguage.Italian,
                "ja" => SystemLanguage.Japanese, "ko" => SystemLanguage.Korean, "pt" => SystemLanguage.Portuguese,
                "ru" => SystemLanguage.Russian, "es" => SystemLanguage.Spanish, "th" => SystemLanguage.Thai,
                "tr" => SystemLanguage.Turkish, "vi" => SystemLanguage.Vietnamese, _ => SystemLanguage.Unknown
            };
        }

        // The device's browser is not here: prints the address and opens nothing.
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine(message);
    }
}
