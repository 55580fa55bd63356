/// <summary>
/// A language of string_localized: its name (as SystemLanguage names it), its own name, and its
/// words in the order string_localized.WORD_* gives.
/// </summary>
public class language_obj {
    public string name;
    public string title;
    public string[] words;

    public language_obj(string name, string title, string words) {
        this.name = name;
        this.title = title;
        this.words = words.Split('|');
    }
}
