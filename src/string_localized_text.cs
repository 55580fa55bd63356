/*
 * Holds the localized words and picks the language. LANGUAGE_INIT fills the list and sets
 * language_selected. Each word getter passes its WORD_* index to word, which builds the list on
 * first use and reads that index from the selected language.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class string_localized
{
	/// <summary>
	/// Each index must match its position in every |-separated word string below; for example,
	/// WORD_GOOD_JOB = 3 gives "Good job" in English.
	/// </summary>
	const int WORD_REWARD = 0, WORD_GREAT = 1, WORD_WELL_DONE = 2, WORD_GOOD_JOB = 3, WORD_WELL_PLAYED = 4, WORD_BEST_SCORE = 5, WORD_MY_SCORE = 6;

	/// <summary>
	/// Runs before any static member is first used, so the PlayerPrefs key is set before
	/// LANGUAGE_INIT reads it.
	/// </summary>
	static string_localized()
	{
		SETTING_LANGUAGE = "SETTING_LANGUAGE";
	}

	/// <summary>
	/// Fills LIST_LANGUAGE_OBJ and selects the saved choice, else the system language when it is
	/// one of the list, else English.
	/// </summary>
	public static void LANGUAGE_INIT()
	{
		// Each string needs all seven words; an entry with fewer makes word throw
		// IndexOutOfRangeException for the missing indexes.
		LIST_LANGUAGE_OBJ = new List<language_obj>
		{
			new language_obj(EN, "English", "Reward|Great!|Well done|Good job|Well played|Best score|My score"),
			new language_obj(RU, "Русский", "Награда|Отлично!|Молодец|Хорошая работа|Хорошо сыграно|Лучший счёт|Мой счёт"),
			new language_obj(PO, "Português", "Recompensa|Ótimo!|Muito bem|Bom trabalho|Bem jogado|Melhor pontuação|Minha pontuação"),
			new language_obj(VN, "Tiếng Việt", "Phần thưởng|Tuyệt vời!|Làm tốt lắm|Giỏi lắm|Chơi hay lắm|Điểm cao nhất|Điểm của tôi"),
			new language_obj(TR, "Türkçe", "Ödül|Harika!|Aferin|İyi iş|İyi oynadın|En iyi skor|Skorum"),
			new language_obj(DE, "Deutsch", "Belohnung|Toll!|Gut gemacht|Gute Arbeit|Gut gespielt|Bestwert|Mein Punktestand"),
			new language_obj(FR, "Français", "Récompense|Super!|Bravo|Bon travail|Bien joué|Meilleur score|Mon score"),
			new language_obj(ES, "Español", "Recompensa|¡Genial!|Bien hecho|Buen trabajo|Bien jugado|Mejor puntuación|Mi puntuación"),
			new language_obj(KR, "한국어", "보상|훌륭해요!|잘했어요|수고했어요|멋진 플레이|최고 점수|내 점수"),
			new language_obj(JP, "日本語", "報酬|すごい!|よくできました|いいね|ナイスプレー|ベストスコア|マイスコア"),
			new language_obj(CN, "简体中文", "奖励|太棒了!|做得好|干得好|打得好|最高分|我的分数"),
			new language_obj(TW, "繁體中文", "獎勵|太棒了!|做得好|幹得好|打得好|最高分|我的分數"),
			new language_obj(IT, "Italiano", "Ricompensa|Fantastico!|Ben fatto|Ottimo lavoro|Ben giocato|Miglior punteggio|Il mio punteggio"),
			new language_obj(ID, "Bahasa Indonesia", "Hadiah|Hebat!|Bagus sekali|Kerja bagus|Permainan bagus|Skor terbaik|Skor saya"),
		};

		// The enum name, such as Russian or ChineseSimplified, is what get_language compares with
		// each name field.
		string system_language = Application.systemLanguage.ToString();
		// A saved choice wins. With none, the system language is used only if some entry has that
		// exact name, else EN.
		language_selected = PlayerPrefs.GetString(SETTING_LANGUAGE, get_language(system_language) != null ? system_language : EN);
	}

	static language_obj get_language(string name)
	{
		return LIST_LANGUAGE_OBJ.Find(l => l.name == name);
	}

	static string word(int index)
	{
		if (LIST_LANGUAGE_OBJ == null) LANGUAGE_INIT();
		// language_selected must name a list entry, or get_language returns null and this line
		// throws.
		return get_language(language_selected).words[index];
	}

	public static string reward() { return word(WORD_REWARD); }
	public static string great_() { return word(WORD_GREAT); }
	public static string well_done() { return word(WORD_WELL_DONE); }
	public static string good_job() { return word(WORD_GOOD_JOB); }
	public static string well_played() { return word(WORD_WELL_PLAYED); }
	public static string best_score() { return word(WORD_BEST_SCORE); }
	public static string my_score() { return word(WORD_MY_SCORE); }
}
