/*
 * Replaces English UI strings with Russian or Portuguese ones, picked by
 * GameData.language_settings, by finding Text and InputField components and matching their current
 * text exactly against hard-coded tables. Awake makes the object persist across scene loads. After
 * each later load, OnLevelWasLoaded runs TranslateInputFields when the active scene has build
 * index 1, then always runs the static Translate. A component's current English text is the lookup
 * key, and a match overwrites it in place, sometimes with a new font size as well. Text that
 * matches no key, and any text when the setting names neither supported language, is left as it
 * is.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Has no fields of its own. The only state it reads is GameData.language_settings and the text
/// already on the components, so a pass can be run again at any time and only affects strings that
/// still match an English key.
/// </summary>
public class Translator : MonoBehaviour {

	/// <summary>
	/// Runs once when the component is created, before any scene change. Marking the object
	/// persistent here lets OnLevelWasLoaded keep firing for scenes loaded afterwards.
	/// </summary>
	private void Awake() {

		// Applies to a root GameObject and carries it into each later scene. Without this, the
		// object and its OnLevelWasLoaded handler would be destroyed with the scene it started in.
		DontDestroyOnLoad(gameObject);
	
	}

	/// <summary>
	/// Unity sends this message after a scene has loaded and its objects exist, so the Find calls
	/// below see the new scene's components. Input fields are handled first, then the Text pass
	/// runs.
	/// </summary>
	private void OnLevelWasLoaded(){

		// The build index is the scene's position in the build settings list. Only the scene at
		// index 1 has its InputField values rewritten, and input fields in any other scene keep
		// whatever text they were loaded with.
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 1) {

			// Runs before Translate. This order has no effect on the Text pass, because the
			// InputField values rewritten here are never keys in Translate's tables.
			TranslateInputFields ();
		}

		// Runs for every scene, including index 1. On a later load, components translated by an
		// earlier pass no longer hold an English key, so they are skipped. Only freshly loaded
		// English text is changed.
		Translate ();
	}

	/// <summary>
	/// Rewrites the value held by any InputField whose content is one of four English labels, so a
	/// field that shows its caption as its own text displays it in the chosen language. It edits
	/// InputField.text itself rather than the child Text components, because the field displays its
	/// value through that child.
	/// </summary>
	private void TranslateInputFields(){

		// FindObjectsOfTypeAll also returns inactive objects, so fields on hidden panels are
		// rewritten before they are shown. The array is a snapshot taken at this moment, and
		// fields created later are not seen by this pass.
		InputField[] inputs = Resources.FindObjectsOfTypeAll<InputField> ();

		foreach (InputField i in inputs) {

			// The setting is read again for every field. Any value other than exactly "Russian" or
			// "Portuguese" leaves the field unchanged, including "English" or a different
			// capitalisation. The comparison is ordinal and case-sensitive.
			if (GameData.language_settings == "Russian") {

				// Matching is exact and case-sensitive on the field's whole current value. A field
				// the user has typed into, or one already translated, matches no case and is kept.
				// A null value also matches no case instead of throwing.
				switch (i.text) {

				case "NAME":
					i.text = "ИМЯ";
					break;
				case "NICKNAME":
					i.text = "ПСЕВДОНИМ";
					break;
				case "EMAIL":
					i.text = "ЭЛЕКТРОННАЯ ПОЧТА";
					break;
				// Every character counts, including the parentheses and spaces. For example,
				// "PASSWORD (8 CHARACTERS OR MORE)" with a double space, or in lower case, stays
				// English.
				case "PASSWORD (8 CHARACTERS OR MORE)":
					i.text = "ПАРОЛЬ (НЕ МЕНЕЕ 8 СИМВОЛОВ)";
					break;
				}

			} else if (GameData.language_settings == "Portuguese") {

				// Holds the same four keys as the Russian table. There is no default branch, so
				// any other value falls through untouched.
				switch (i.text) {

				case "NAME":
					i.text = "NOME";
					break;
				case "NICKNAME":
					i.text = "APELIDO";
					break;
				// Maps the key to the identical string, so a field holding it is left exactly as
				// it was in this language.
				case "EMAIL":
					i.text = "EMAIL";
					break;
				case "PASSWORD (8 CHARACTERS OR MORE)":
					i.text = "SENHA (DEVE TER 8 OU MAIS CARACTERES)";
					break;
				}

			}

		}

		// The message is logged whenever the setting is anything other than "English", even if no
		// field matched or the value names an unsupported language. It does not mean that
		// something was changed.
		if (GameData.language_settings != "English") {

			print("Translated input fields.");
		}

	}

	/// <summary>
	/// Being static, this runs without a Translator instance. It scans every loaded Text, looks up
	/// its current string in the table for the current language, and writes the translation back,
	/// in a few cases also setting fontSize. Only English strings are keys. So a second call in the
	/// same language only picks up Text that still shows English, such as components given new text
	/// after the previous pass. Changing the setting later neither restores English nor converts
	/// Russian text to Portuguese or the reverse.
	/// </summary>
	public static void Translate(){
	
		// Includes inactive Text, so hidden menus, popups and achievement entries are translated
		// before they appear. Text instantiated after this call keeps its English until Translate
		// runs again.
		Text[] texts = Resources.FindObjectsOfTypeAll<Text> ();

		// Each component passes through at most one case per call, so a translated value is never
		// fed back into the table in the same pass.
		foreach (Text t in texts) {
		
			// As in TranslateInputFields, only the exact strings "Russian" and "Portuguese" select
			// a table. Any other value makes the loop visit every Text without changing any.
			if (GameData.language_settings == "Russian") {

				// C# string switches compare ordinally and case-sensitively, and duplicate case
				// labels fail to compile, so each English key appears at most once in this table.
				// A Text with no matching key, such as a number or a name typed by the player,
				// falls out of the switch unchanged.
				switch (t.text) {

				// This long key must match the Text character for character, including every comma
				// and the final period. If the wording in the scene changes, this key has to
				// change with it or the label stays English.
				case "WARNING! PLAYING AS GUEST WON'T ALLOW YOU TO RESTORE YOUR GAME PROGRESS IF YOU RE-INSTALL THE GAME OR CONTINUE YOUR GAME ON OTHER DEVICES, BUT YOU CAN REGISTER ANYTIME AND YOUR PROGRESS WILL BE SAVED.":
					t.text = "ВНИМАНИЕ! ПРИ ИГРЕ В КАЧЕСТВЕ ГОСТЯ ПОСЛЕ ПЕРЕУСТАНОВКИ ИГРЫ ВЫ УТРАТИТЕ ДОСТУП К СОХРАНЕННЫМ ДАННЫМ И НЕ СМОЖЕТЕ ПРОДОЛЖИТЬ ИГРУ НА ДРУГИХ УСТРОЙСТВАХ, НО ВЫ МОЖЕТЕ ВЫПОЛНИТЬ РЕГИСТРАЦИЮ ПОЗЖЕ, ПРОГРЕСС СОХРАНИТСЯ.";
					break;

				// "LOG IN" and the later "LOGIN" are separate keys because the space counts. Both
				// produce the same Russian word.
				case "LOG IN":
					t.text = "ВОЙТИ";
					break;
				// Likewise, "LOG OUT" and the later "LOGOUT" are separate keys, and here they map
				// to two different Russian strings.
				case "LOG OUT":
					t.text = "ВЫЙТИ ИЗ АККАУНТА";
					break;
				case "SIGN UP":
					t.text = "ПОДТВЕРДИТЬ";
					break;
				case "RESET PASSWORD":
					t.text = "СБРОСИТЬ ПАРОЛЬ";
					break;

				case "OKAY":
					t.text = "ОКЕЙ";
					break;
				
				case "GAME NETWORKING SUPPORTED BY":
					t.text = "ПОДДЕРЖКА СЕТЕВЫХ ФУНКЦИЙ ПРЕДОСТАВЛЕНА";
					break;
				
				case "BUY LIVES AND FAME TOKENS + DISABLE ADS":
					t.text = "КУПИТЬ ЖИЗНИ И ЖЕТОНЫ СЛАВЫ + ВЫКЛЮЧИТЬ РЕКЛАМУ";
					break;
				
				case "ANY PURCHASE WILL DISABLE ADS":
					t.text = "ЛЮБАЯ ВАША ПОКУПКА ОТКЛЮЧИТ РЕКЛАМУ В ИГРЕ";
					break;

				case "HI-SCORES":
					t.text = "ТОП ЗА ВСЕ ВРЕМЯ";
					break;
				case "TOP WAVES":
					t.text = "ТОП ВОЛН";
					break;
				case "MONTHLY":
					t.text = "ТОП ЗА МЕСЯЦ";
					break;

				// Only whole strings match. "LEVEL" therefore leaves "LEVEL UP!" alone, and that
				// label is translated by its own key further down.
				case "LEVEL":
					t.text = "УРОВЕНЬ";
					break;
				case "WAVE":
					t.text = "ВОЛНА";
					break;

				case "PLAY":
					t.text = "ИГРАТЬ";
					break;

					case "RAGDOLL FIGHT":
					t.text = "КУКОЛЬНЫЙ ПОЕДИНОК";
					break;
				
					case "BEAT THE SCORE":
					t.text = "ИГРА НА РЕКОРД";
					break;

					case "SHOOT BOTTLES":
					t.text = "СТРЕЛЬБА ПО БУТЫЛКАМ";
					break;

				// Short keys apply to any Text whose entire content equals them. Every label
				// reading exactly "P1", wherever it sits, becomes the Russian form.
				case "P1":
					t.text = "И1";
					break;
				case "P2":
					t.text = "И2";
					break;

				case "LOCAL VERSUS":
					t.text = "ПОЕДИНОК С ДРУГОМ";
					break;

				case "SETTINGS":
					t.text = "НАСТРОЙКИ";
					break;
				case "STATISTICS":
					t.text = "СТАТИСТИКА";
					break;
				case "LEADERBOARDS":
					t.text = "ТАБЛИЦЫ РЕКОРДОВ";
					break;
				case "ACHIEVEMENTS":
					t.text = "ДОСТИЖЕНИЯ";
					break;
				case "CREDITS":
					t.text = "АВТОРЫ";
					break;
				case "EXIT":
					t.text = "ВЫХОД";
					break;

				case "LANGUAGE":
					t.text = "ЯЗЫК";
					break;

				// The key "ENGLISH" is replaced by the target language's own name, so the label
				// holding it names the current language rather than English.
				case "ENGLISH":
					t.text = "РУССКИЙ";
					break;

				case "CAMERA":
					t.text = "КАМЕРА";
					break;

				case "BOTH":
					t.text = "ОБА";
					break;
				case "SOLO":
					t.text = "ОДИН";
					break;

				case "BLOOD":
					t.text = "КРОВЬ";
					break;

				case "SHOW":
					t.text = "ПОКАЗЫВАТЬ";
					break;
				case "HIDE":
					t.text = "СКРЫТЬ";
					break;

				case "AUDIO":
					t.text = "АУДИО";
					break;
				case "ENABLED":
					t.text = "ВКЛЮЧЕНО";
					break;
				case "MUTE MUSIC":
					t.text = "БЕЗ МУЗЫКИ";
					break;
				case "MUTE SOUNDS":
					t.text = "БЕЗ ЗВУКОВ";
					break;
				case "DISABLED":
					t.text = "ВЫКЛЮЧЕНО";
					break;

				case "HI-SCORE":
					t.text = "РЕКОРД";
					break;

				case "SHOTS":
					t.text = "ВЫСТРЕЛОВ";
					break;
				case "INNOCENTS":
					t.text = "НЕВИННЫХ";
					break;
				case "DEATHS":
					t.text = "СМЕРТЕЙ";
					break;

				case "PUBLISHED BY":
					t.text = "ИЗДАТЕЛЬ";
					break;

				case "PUBLISHING AND SUPPORT BY":
					t.text = "ИГРА ИЗДАНА ПРИ ПОДДЕРЖКЕ";
					break;

				case "DEVELOPED BY":
					t.text = "РАЗРАБОТЧИК";
					break;

				case "IVAN PETROV":
					t.text = "ИВАН ПЕТРОВ";
					break;

				case "SPECIAL THANKS":
					t.text = "ОСОБАЯ БЛАГОДАРНОСТЬ";
					break;

				// Multi-line key: the \n line breaks and the two spaces after each comma are part
				// of the match. The translation keeps the same three-line layout.
				case "MOM,  FRIENDS,  JOHN SMITH,  PAUL BROWN,  TEA\nHEROIC LABS TEAM,  MARK GREEN,  FREESOUND.ORG\nANNA L. SILVA & MARIA L. SILVA":
					t.text = "МАМЕ,  ДРУЗЬЯМ,  ДЖОНУ СМИТУ,  ПОЛУ БРАУНУ,  ЧАЮ\nКОМАНДЕ HEROIC LABS,  МАРКУ ГРИНУ,  FREESOUND.ORG\nАННЕ Л. СИЛВЕ И МАРИИ Л. СИЛВЕ";
					break;

				case "BACK":
					t.text = "НАЗАД";
					break;

				case "GAME ACCOUNT REGISTRATION":
					t.text = "РЕГИСТРАЦИЯ ИГРОВОГО АККАУНТА";
					break;

				case "NAME":
					t.text = "ИМЯ";
					break;

				case "NICKNAME":
					t.text = "ПСЕВДОНИМ";
					break;

				case "EMAIL":
					t.text = "ЭЛЕКТРОННАЯ ПОЧТА";
					break;

				case "PASSWORD":
					t.text = "ПАРОЛЬ";
					break;

				case "REGISTER":
					t.text = "РЕГИСТРАЦИЯ";
					break;

				case "LOGIN":
					t.text = "ВОЙТИ";
					break;

					case "GUEST":
					t.text = "ГОСТЬ";
					break;

				case "MESSAGE SENT":
					t.text = "СООБЩЕНИЕ ОТПРАВЛЕНО";
					break;

				case "REGISTERED":
					t.text = "УЖЕ СУЩЕСТВУЕТ";
					break;

				case "VERIFY FIRST":
					t.text = "ПОДТВЕРДИТЕ ПОЧТУ";
					break;

				// Lower-case key. Because matching is case-sensitive, "GUEST'S" would not match
				// this entry.
				case "Guest's":
					t.text = "Гостевая";
					break;

				case "LOGOUT":
					t.text = "ВЫЙТИ ИЗ УЧЕТНОЙ ЗАПИСИ";
					break;

				case "CHECK YOUR EMAIL, VERIFY YOUR ACCOUNT":
					t.text = "ПРОВЕРЬТЕ ВАШУ ЭЛЕКТРОННУЮ ПОЧТУ И ПОДТВЕРДИТЕ АККАУНТ";
					break;

				// This message and the account errors below only match if a Text already holds the
				// message when Translate runs. A message written into a Text after the last pass
				// stays English until Translate is called again.
				case "Password must be 8+ characters":
					t.text = "ПАРОЛЬ ДОЛЖЕН СОСТОЯТЬ ИЗ 8 СИМВОЛОВ ИЛИ БОЛЕЕ";
					break;

				case "ENTER YOUR PASSWORD":
					t.text = "ВВЕДИТЕ ВАШ ПАРОЛЬ";
					break;

					case "'email' is not a valid email address":
					t.text = "НЕВЕРНО УКАЗАНА ЭЛЕКТРОННАЯ ПОЧТА";
					break;

					case "ERROR LOADING GAMER PROFILE OR IT DOESN'T EXISTS":
					t.text = "ОШИБКА ПРИ ЗАГРУЗКЕ ПРОФИЛЯ ИЛИ ТАКОГО АККАУНТА НЕ СУЩЕСТВУЕТ";
					break;

				case "Email address already in use":
					t.text = "ДАННАЯ ЭЛЕКТРОННАЯ ПОЧТА УЖЕ БЫЛА ЗАРЕГИСТРИРОВАНА";
					break;

					case "ENTER A PASSWORD":
					t.text = "ВВЕДИТЕ ПАРОЛЬ";
					break;

					case "ENTER YOUR NAME":
					t.text = "ВВЕДИТЕ ВАШЕ ИМЯ";
					break;

					case "ENTER YOUR NICKNAME":
					t.text = "ВВЕДИТЕ ВАШ ПСЕВДОНИМ";
					break;

					case "Email or password is incorrect":
					t.text = "НЕВЕРНЫЕ ЭЛЕКТРОННАЯ ПОЧТА ИЛИ ПАРОЛЬ";
					break;

					case "Nickname must be 3-32 characters consisting of: a-z, A-Z, 0-9, _":
					t.text = "ПСЕВДОНИМ ДОЛЖЕН СОДЕРЖАТЬ ОТ 3 ДО 32 СИМВОЛОВ (КИРИЛЛИЦА, ПРОБЕЛЫ И ЗНАКИ ЗАПРЕЩЕНЫ)";
					break;

					case "'nickname' already in use":
					t.text = "ТАКОЙ ПСЕВДОНИМ УЖЕ ЗАНЯТ, ВЫБЕРИТЕ ДРУГОЙ";
					break;

				case "LOADING":
					t.text = "ЗАГРУЗКА";
					break;

				case "SAVING":
					t.text = "СОХРАНЕНИЕ";
					break;

				case "CUSTOMIZE":
					t.text = "УКРАШЕНИЯ";
					break;

					case "ACHIEVEMENT UNLOCKED!":
					t.text = "ОТКРЫТО ДОСТИЖЕНИЕ!";
					break;

				case "PUPPET MASTER":
					t.text = "КУКЛОВОД";
					break;

				case "Grab Pooli in the main menu.":
					t.text = "Схватить Пули в главном меню.";
					break;

					case "WELCOME TO DEUL":
					t.text = "ДОБРО ПОЖАЛОВАТЬ";
					break;

					case "ARE YOU SURE?":
					t.text = "ВЫ УВЕРЕНЫ?";
					break;

					// The \n breaks in the key must sit at exactly these positions. The same
					// sentence on one line, or wrapped elsewhere, is a different string.
					case "PLAYING AS GUEST WON'T ALLOW YOU\nTO KEEP YOUR GAME PROGRESS IF YOU\nRE-INSTALL DEUL OR USE OTHER DEVICES":
					t.text = "ИГРА В КАЧЕСТВЕ ГОСТЯ НЕ ПОЗВОЛИТ ВАМ\nВОССТАНОВИТЬ ПРОГРЕСС ИГРЫ В СЛУЧАЕ\nПЕРЕУСТАНОВКИ ИГРЫ ИЛИ СМЕНЫ УСТРОЙСТВА";
					break;

					case "YES":
					t.text = "ДА";
					break;

					case "WELCOME TO THE\nTOURNAMENT, NEWCOMER!":
					t.text = "ДОБРО ПОЖАЛОВАТЬ\nВ ТУРНИР!";
					break;

					case "RULES ARE VERY SIMPLE:\nWAIT UNTIL YOUR OPPONENT MOVES,\nTHEN SHOOT THEM FIRST TO WIN":
					t.text = "ПРАВИЛА ОЧЕНЬ ПРОСТЫ:\nДОЖДИТЕСЬ НАЧАЛА ДВИЖЕНИЯ СОПЕРНИКА,\nЗАТЕМ ВЫСТРЕЛИТЕ В НЕГО ПЕРВЫМ";
					break;

					case "PER EVERY DEUL YOU CAN GET SCORE POINTS:\n3 SP FOR BULLET HIT, 2 SP FOR OPPONENT DISARM\nAND 1 SP FOR ENEMY KILL (YOU CAN COMBINE THEM)":
					t.text = "ЗА КАЖДУЮ ДЭУЛЬ ВЫ ПОЛУЧАЕТЕ ОЧКИ:\n3 ЗА ПОПАДАНИЕ В ПУЛЮ, 2 ЗА ВЫСТРЕЛ В ОРУЖИЕ СОПЕРНИКА\n1 ЗА ПОБЕДУ (ИХ МОЖНО СОВМЕЩАТЬ)";
					break;

					case "FOR EVERY ACTION YOU ALSO RECEIVE OR LOSE FAME TOKENS\nWHICH YOU CAN SPEND AT THE END OF EVERY DEUL,\nUSE THEM TO PURCHASE CUSTOMIZABLE ITEMS\nOR SPECIAL BULLETS":
					t.text = "ЗА КАЖДОЕ ДЕЙСТВИЕ ВЫ ТАКЖЕ ПОЛУЧАЕТЕ ЖЕТОНЫ СЛАВЫ,\nКОТОРЫЕ ВЫ МОЖЕТЕ ПОТРАТИТЬ В КОНЦЕ КАЖДОГО ПОЕДИНКА\nИСПОЛЬЗУЙТЕ ИХ ДЛЯ ПОКУПКИ УКРАШЕНИЙ\nИЛИ ОСОБЫХ ПУЛЬ";
					break;

					case "GOT IT!":
					t.text = "ОКЕЙ!";
					break;

					case "KILLS":
					t.text = "УБИЙСТВ";
					break;

				case "GET READY":
					t.text = "ПРИГОТОВЬСЯ";
					break;

				case "GO":
					t.text = "ВПЕРЕД";
					break;

				case "TO SHOOT SOME BOTTLES":
					t.text = "СТРЕЛЯТЬ ПО БУТЫЛКАМ";
					break;

				case "THE DEUL IS OVER":
					t.text = "ДУЭЛЬ ОКОНЧЕНА";
					break;

					case "TAP HERE OR SWIPE UP TO CONTINUE":
					t.text = "НАЖМИТЕ ЗДЕСЬ ИЛИ ПРОВЕДИТЕ ПО ЭКРАНУ\nСНИЗУ-ВВЕРХ ЧТОБЫ ПРОДОЛЖИТЬ";
					break;

					case "WATCH VIDEO AND GET FREE LIVES":
					t.text = "ПОСМОТРЕТЬ ВИДЕО И ПОЛУЧИТЬ БЕСПЛАТНЫЕ ЖИЗНИ";
					break;

					case "SAVE & QUIT":
					t.text = "СОХРАНИТЬ\nИ ВЫЙТИ";
					break;

					case "BUY BULLETS":
					t.text = "КУПИТЬ ПУЛИ";
					break;

					case "BULLET SHOP":
					t.text = "МАГАЗИН ПУЛЬ";
					break;

					case "SURPRISING OPPONENTS SINCE 1836":
					t.text = "УДИВЛЯЕМ ОППОНЕНТОВ С 1836 Г.";
					break;

					case "FAME TOKENS AVAILABLE:":
					t.text = "ЖЕТОНОВ СЛАВЫ В НАЛИЧИИ:";
					break;

					case "RAZOR\nBULLET":
					t.text = "РАЗРЫВНАЯ\nПУЛЯ";
					break;

					case "ABSORBING\nBULLET":
					t.text = "ПОГЛОЩАЮЩАЯ\nПУЛЯ";
					break;

					case "INSTANT\nBULLET":
					t.text = "МГНОВЕННАЯ\nПУЛЯ";
					break;

					case "NORMAL\nBULLET":
					t.text = "ОБЫЧНАЯ\nПУЛЯ";
					break;

					// Besides the text, sets fontSize to 110 in Russian. The size remains after
					// the pass, and since the new text no longer matches, later passes leave it
					// alone.
					case "DEFEAT":
					t.text = "ПОРАЖЕНИЕ";
					t.fontSize = 110;
					break;

					case "QUIT TO MENU":
					t.text = "ВЫЙТИ\nВ МЕНЮ";
					break;

					case "BUY LIVES":
					t.text = "КУПИТЬ\nЖИЗНИ";
					break;

					case "CONTINUE":
					t.text = "ОЖИТЬ";
					break;

					case "PLAY AGAIN":
					t.text = "ИГРАТЬ\nЗАНОВО";
					break;

					case "WHAT DO YOU WANT TO IMPROVE?":
					t.text = "КАКОЙ НАВЫК ВЫ ХОТИТЕ УЛУЧШИТЬ?";
					break;

					case "LEVEL UP!":
					t.text = "УРОВЕНЬ ПОЛУЧЕН!";
					break;

					case "LUCK":
					t.text = "УДАЧА";
					break;

					case "BULLET SPEED":
					t.text = "СКОРОСТЬ ПУЛИ";
					break;

					case "...MORE TO COME":
					t.text = "...БУДУТ И ДРУГИЕ";
					break;

					case "DIFFICULTY":
					t.text = "СЛОЖНОСТЬ";
					break;

					// Level labels include a line break between "LVL" and the number. Only 02, 05,
					// 10 and the later 12 have keys, so a label such as "LVL\n03" would stay
					// English.
					case "LVL\n02":
					t.text = "УР.\n02";
					break;

					case "LVL\n05":
					t.text = "УР.\n05";
					break;

					case "LVL\n10":
					t.text = "УР.\n10";
					break;

					case "RAZOR BULLETS UNLOCKED":
					t.text = "РАЗРЫВНЫЕ ПУЛИ ОТКРЫТЫ";
					break;

					case "ABSORBING BULLETS UNLOCKED":
					t.text = "ПОГЛОЩАЮЩИЕ ПУЛИ ОТКРЫТЫ";
					break;

					case "INSTANT BULLETS UNLOCKED":
					t.text = "МГНОВЕННЫЕ ПУЛИ ОТКРЫТЫ";
					break;

					case "RAINBOW BULLET TRAIL UNLOCKED":
					t.text = "ОТКРЫТ РАДУЖНЫЙ СЛЕД ПУЛИ";
					break;

					case "ENEMY FRANK UNLOCKED":
					t.text = "ОТКРЫТ НОВЫЙ ВРАГ: ФРЭНК";
					break;

					case "HORSE MASK UNLOCKED":
					t.text = "ОТКРЫТА МАСКА ЛОШАДИ";
					break;

					case "ENEMY GILZA UNLOCKED":
					t.text = "ОТКРЫТ НОВЫЙ ВРАГ: ГИЛЬЗА";
					break;

					case "SUDDENLY,\u00A0DISCO!":
					t.text = "НЕОЖИДАННО, ДИСКОТЕКА!";
					break;

					case "Pooli and a bad guy both misfired and a random disco event has started.":
					t.text = "Пули и плохой парень оба промахнулись и внезапно началась дискотека.";
					break;

					case "SLIPPERY FLOOR":
					t.text = "СКОЛЬЗКИЙ ПОЛ";
					break;

					case "Used device accelerometer while Pooli is dead to drag her body.":
					t.text = "Использовать акселерометр устройства в то время как Пули мертва.";
					break;

					case "YOUR DAD WOULD BE PROUD OF YOU":
					t.text = "ТВОЙ ОТЕЦ ГОРДИЛСЯ БЫ ТОБОЙ";
					break;

					case "Killed a bad guy.":
					t.text = "Убить плохого парня.";
					break;

					case "LET THE BULLETS HIT THE FLOOR!":
					t.text = "ДА ПРОНЗЯТ ЖЕ ПУЛИ ПОЛ!";
					break;

					case "Shot the floor.":
					t.text = "Выстрелить в пол.";
					break;

					case "THAT AWKWARD MOMENT":
					t.text = "ЭТОТ НЕЛОВКИЙ МОМЕНТ";
					break;

					case "Pooli and a bad guy both misfired.":
					t.text = "У Пули и плохого парня произошли осечки.";
					break;

					case "YOU WON'T NEED IT ANYMORE":
					t.text = "ТЕБЕ ЭТО БОЛЬШЕ НЕ ПОНАДОБИТСЯ";
					break;

					case "Disarm a bad guy when they're already dead.":
					t.text = "Обезоружить плохого парня в то время как он уже мертв.";
					break;

					case "HEY! GIVE IT BACK!":
					t.text = "ЭЙ! ОТДАЙ!";
					break;

					case "Lose your gun.":
					t.text = "Потерять пистолет.";
					break;

					case "IT'S NOT YOUR LUCKY DAY":
					t.text = "НЕ ТВОЙ ДЕНЬ";
					break;

					case "Disarm a bad guy.":
					t.text = "Обезоружить плохого парня.";
					break;

					case "YOU'RE SO KIND!":
					t.text = "ЭТО ТАК МИЛО!";
					break;

					case "Didn't kill an innocent.":
					t.text = "Не убить невинного.";
					break;

					case "YOU'RE SUCH A BAD PERSON":
					t.text = "ТЫ УЖАСНЫЙ ЧЕЛОВЕК";
					break;

					case "Killed an innocent.":
					t.text = "Убить невинного.";
					break;

					case "BABY STEPS: MY FIRST MISFIRE":
					t.text = "РУК-ВО ДЛЯ 'ЧАЙНИКОВ': ОСЕЧКИ";
					break;

					case "Tried to shoot too early.":
					t.text = "Попытаться выстрелить слишком рано.";
					break;

					case "DEATH IS ONLY THE BEGINNING":
					t.text = "СМЕРТЬ ЭТО ТОЛЬКО НАЧАЛО";
					break;

					case "Pooli died.":
					t.text = "Пули погибла.";
					break;

					case "BORN TO BE A GUN SLINGER":
					t.text = "ПРИРОЖДЕННЫЙ СТРЕЛОК";
					break;

					case "Shoot a bullet, then disarm a bad guy, then kill them.":
					t.text = "Попасть в пулю, обезоружить плохого парня и после убить его.";
					break;

					case "LOVE AT FIRST SIGHT":
					t.text = "ЛЮБОВЬ С ПЕРВОГО ВЗГЛЯДА";
					break;

					case "Two bullets collided.":
					t.text = "Попасть во встречную пулю.";
					break;

					case "WELL, THAT'S LUCKY!":
					t.text = "ОГО! ВОТ ЭТО УДАЧА!";
					break;

					case "Misfired, then a bad guy missed.":
					t.text = "Плохой парень промахнулся после того как у Пули произошла осечка.";
					break;

					// Two different keys can share one translation. Only the keys must be unique,
					// and this value is also produced by "IT HAPPENS" further down.
					case "BOTTLE CAP'D":
					t.text = "БЫВАЕТ";
					break;

					case "Killed by a bottle.":
					t.text = "Погибнуть от удара бутылкой.";
					break;

					case "SLICE & DICE":
					t.text = "БАБАХ!";
					break;

					case "Unlocked the Razor Bullets.":
					t.text = "Открыть разрывные пули.";
					break;

					case "HEADS WILL ROLL":
					t.text = "ГОЛОВУ С ПЛЕЧ!";
					break;

					case "Blew of an enemies head.":
					t.text = "Отсрелить голову плохого парня.";
					break;

					case "BREAK A LEG":
					t.text = "СИНЯК БУДЕТ";
					break;

					case "Blew of an enemies leg.":
					t.text = "Отсрелить ногу плохого парня.";
					break;

					case "SHAKE MY STRONG HAND":
					t.text = "РУКА ПОМОЩИ";
					break;

					case "Blew of an enemies hand.":
					t.text = "Отстрелить руку плохого парня.";
					break;

					case "GET IN MY BELLY":
					t.text = "ПОЛЕЗАЙ КО МНЕ В ЖИВОТ";
					break;

					case "Unlocked the Absorbing Bullets.":
					t.text = "Открыть поглощающие пули.";
					break;

					case "OM NOM NOM":
					t.text = "НЯМ НЯМ НЯМ";
					break;

					case "Swallowed an enemies bullet.":
					t.text = "Поглотить пулю противника.";
					break;

					case "BLINK AND YOU'LL MISS IT":
					t.text = "Я, КАЖЕТСЯ, МОРГНУЛ";
					break;

					case "Unlocked the Instant Bullets.":
					t.text = "Открыть мгновенные пули.";
					break;

					case "THEY DIDN'T SEE IT COMING":
					t.text = "ИЗ НИОТКУДА";
					break;

					case "Killed an enemy with an Instant Bullet.":
					t.text = "Убить плохого парня при помощи мгновенной пули.";
					break;

					case "SMASHING":
					t.text = "ХРЯСЬ!";
					break;

					case "Shot a glass bottle.":
					t.text = "Попасть в бутылку.";
					break;

					case "RECYCLING":
					t.text = "ГДЕ УБОРЩИК?";
					break;

					case "Shot 100 bottles.":
					t.text = "Попасть в 100 бутылок.";
					break;

					case "NICE SPECS":
					t.text = "ДАЙ ПОТАСКАТЬ";
					break;

					case "Shot off an enemies glasses.":
					t.text = "Сбить очки с плохого парня.";
					break;

					case "STOP PLAYING WITH YOURSELF":
					t.text = "ХВАТИТ ИГРАТЬ С САМИМ СОБОЙ";
					break;

					case "Played a Versus game.":
					t.text = "Сыграть в совместный режим.";
					break;

					case "ANTIGRAV AMMO":
					t.text = "АНТИГРАВИ ПУЛИ";
					break;

					case "RAZOR AMMO":
					t.text = "РАЗРЫВНЫЕ ПУЛИ";
					break;

					case "INSTANT AMMO":
					t.text = "МГНОВЕННЫЕ ПУЛИ";
					break;

					case "ABSORBING AMMO":
					t.text = "ПОГЛОЩАЮЩИЕ ПУЛИ";
					break;

					// Each of the five purchase labels sets fontSize to 14 along with its two-line
					// text. The amounts are part of the key string, so a button whose amounts
					// differ from these does not match.
					case "BUY 5 LIVES\n& 1200 FT":
					t.text = "КУПИТЬ 5 ЖИЗНЕЙ\nИ 1200 FT";
					t.fontSize = 14;
					break;

				case "BUY 12 LIVES\n& 2400 FT":
					t.text = "КУПИТЬ 12 ЖИЗНЕЙ\nИ 2400 FT";
					t.fontSize = 14;
					break;

				case "BUY 50 LIVES\n& 10000 FT":
					t.text = "КУПИТЬ 50 ЖИЗНЕЙ\nИ 10000 FT";
					t.fontSize = 14;
					break;

				case "BUY 150 LIVES\n& 25000 FT":
					t.text = "КУПИТЬ 150 ЖИЗНЕЙ\nИ 25000 FT";
					t.fontSize = 14;
					break;

				case "BUY 500 LIVES\n& MILLION FT":
					t.text = "КУПИТЬ 500 ЖИЗНЕЙ\nИ МИЛЛИОН FT";
					t.fontSize = 14;
					break;

				case "BUY LIVES AND FAME TOKENS":
					t.text = "КУПИТЬ ЖИЗНИ И ЖЕТОНЫ СЛАВЫ";
					break;

				case "ANTIGRAVI\nBULLET":
					t.text = "АНТИГРАВИ\nПУЛЯ";
					break;

					case "LVL\n12":
					t.text = "УР.\n12";
					break;

				case "ANTIGRAVI BULLETS UNLOCKED":
					t.text = "АНТИГРАВИ ПУЛИ ОТКРЫТЫ";
					break;

				case "CLOSE":
					t.text = "ЗАКРЫТЬ";
					break;

					case "IT HAPPENS":
					t.text = "БЫВАЕТ";
					break;

				case "Pooli and a bad guy both lost their guns.":
					t.text = "Пули и плохой парень оба лишились своих пистолетов.";
					break;

				case "NO ONE TO TELL THE STORY":
					t.text = "И НЕКОМУ РАССКАЗАТЬ ОБ ЭТОМ";
					break;

				case "Pooli and a bad guy killed each other.":
					t.text = "Пули и плохой парень оба погибли.";
					break;

				case "SPREAD YOUR WINGS":
					t.text = "РАСПРАВЬ СВОИ КРЫЛЬЯ";
					break;

				case "Unlocked the Anti Gravitation bullets.":
					t.text = "Открыть антигравитационные пули.";
					break;

				case "FLY MY PRETTIES":
					t.text = "ЛЕТИТЕ, МОИ МИЛЫЕ";
					break;

				case "Killed an enemy using anti gravitation bullet.":
					t.text = "Убить противника при помощи антигравитационной пули.";
					break;

				case "NUTCRACKER":
					t.text = "ЩЕЛКУНЧИК";
					break;

				case "Do a crotch kill.":
					t.text = "Я думаю, это достижение не нуждается в описании.";
					break;

				case "SHATTERING":
					t.text = "УСТРОЙ ДЕСТРОЙ";
					break;

				case "Shoot a window out but nothing else and survive.":
					t.text = "Безнаказанно выстрелить в окно и выжить.";
					break;

				case "DO YOU FEEL LUCKY, PUNK?":
					t.text = "ПОЗОЛОЧЕННАЯ РУЧКА";
					break;

				case "Don't move and don't die.":
					t.text = "Бездействовать и не погибнуть.";
					break;

				case "A VIEW TO KILL":
					t.text = "ПРИВЕТ, АСФАЛЬТ";
					break;

				case "Knock an enemy out of a window.":
					t.text = "Разбить оппонентом окно.";
					break;

				case "SPECCY UPPIES":
					t.text = "ЧЕКАНКА ОЧКОВ";
					break;

				case "Shoot glasses in the air.":
					t.text = "Выстрелить в очки, пока они находятся в воздухе.";
					break;

				case "GUNNY UPPIES":
					t.text = "ЧЕКАНКА ПИСТОЛЕТА";
					break;

				case "Shoot a gun in the air.":
					t.text = "Выстрелить в пистолет, пока он находится в воздухе.";
					break;

				case "W-W-W-WINDOW BREAKER":
					t.text = "ХУЛИGUN";
					break;

				case "Break a window using an enemies gun.":
					t.text = "Разбить окно при помощи пистолета оппонента.";
					break;

				case "SATISFACTION":
					t.text = "УДОВЛЕТВОРЕНИЕ";
					break;

				case "Shot out the bulb in Versus mode.":
					t.text = "Выстрелить в лампочку в совместном режиме.";
					break;

				// "QUIT" matches only a label that reads exactly that. "QUIT TO MENU" and "SAVE &
				// QUIT" have their own keys above.
				case "QUIT":
					t.text = "ВЫЙТИ";
					break;

				case "TRY AGAIN?":
					t.text = "ЕЩЕ РАЗОК?";
					break;
				}


			} else if (GameData.language_settings == "Portuguese") {

				// The Portuguese keys are not the same set as the Russian ones. For example,
				// "VERSUS" and "PLAY AS GUEST" appear only here, and "SIGN UP" and "P1" only in
				// the Russian table. A label with a key in only one table stays English under the
				// other language.
				switch (t.text) {

				// Only the key has to equal the Russian table's key. The value is free text and
				// may be shorter or longer than the English.
				case "WARNING! PLAYING AS GUEST WON'T ALLOW YOU TO RESTORE YOUR GAME PROGRESS IF YOU RE-INSTALL THE GAME OR CONTINUE YOUR GAME ON OTHER DEVICES, BUT YOU CAN REGISTER ANYTIME AND YOUR PROGRESS WILL BE SAVED.":
					t.text = "JOGAR COMO CONVIDADO NÃO PERMITE QUE VOCÊ MANTENHA SEU JOGO EM ANDAMENTO CASO VOCÊ REINSTALE DEUL OU USE OUTROS DISPOSITIVOS.";
					break;

				case "BUY LIVES AND FAME TOKENS + DISABLE ADS":
					t.text = "COMPRAR VIDAS E PONTOS DE FAMA + DESATIVAR ANÚNCIOS";
					break;
				
				case "ANY PURCHASE WILL DISABLE ADS":
					t.text = "QUALQUER COMPRA IRÁ DESATIVAR OS ANÚNCIOS";
					break;
				
				case "GAME NETWORKING SUPPORTED BY":
					t.text = "GAME NETWORKING APOIADA POR";
					break;
				
				case "HI-SCORES":
					t.text = "TOP PONTUAÇÃO MÁXIMA";
					break;
				
				case "TRY AGAIN?":
					t.text = "REPETIR?";
					break;

				case "TOP WAVES":
					t.text = "TOP ONDAS";
					break;
				
				case "MONTHLY":
					t.text = "MENSAL";
					break;
				
				case "LEVEL":
					t.text = "NÍVEL";
					break;
				
				case "WAVE":
					t.text = "ONDA";
					break;

				case "PLAY":
					t.text = "JOGAR";
					break;

					// Exact matching keeps this separate from "LOCAL VERSUS", which has its own
					// key further down.
					case "VERSUS":
					t.text = "CONTRA";
					break;

				case "SETTINGS":
					t.text = "CONFIGURAÇÕES";
					break;

				case "STATISTICS":
					t.text = "ESTATÍSTICAS";
					break;

				case "LEADERBOARDS":
					t.text = "LÍDERES";
					break;

				case "ACHIEVEMENTS":
					t.text = "CONQUISTAS";
					break;

				case "CREDITS":
					t.text = "CRÉDITOS";
					break;

				case "EXIT":
					t.text = "SAIR";
					break;

				case "LANGUAGE":
					t.text = "IDIOMA";
					break;

				// As in the Russian table, the "ENGLISH" label is replaced by the target
				// language's own name.
				case "ENGLISH":
					t.text = "PORTUGUÊS";
					break;

				// Some entries in this table, including CAMERA, SOLO, AUDIO, EMAIL, LOGIN and
				// LOGOUT, map a key to itself. The Text stays as it was, and because the result is
				// still that key, rerunning the entry changes nothing.
				case "CAMERA":
					t.text = "CAMERA";
					break;

				case "BOTH":
					t.text = "AMBOS";
					break;

				case "SOLO":
					t.text = "SOLO";
					break;

				case "BLOOD":
					t.text = "SANGUE";
					break;

				case "SHOW":
					t.text = "MOSTRAR";
					break;
				case "HIDE":
					t.text = "ESCONDER";
					break;

				case "AUDIO":
					t.text = "AUDIO";
					break;
				case "ENABLED":
					t.text = "ATIVADO";
					break;
				case "MUTE MUSIC":
					t.text = "SEM MÚSICA";
					break;
				case "MUTE SOUNDS":
					t.text = "SEM SOM";
					break;
				case "DISABLED":
					t.text = "DESATIVADO";
					break;

				// This language also sets fontSize to 40, while the Russian "HI-SCORE" entry
				// changes only the text.
				case "HI-SCORE":
					t.fontSize = 40;
					t.text = "PONTUAÇÃO MÁX.";
					break;

				case "SHOTS":
					t.text = "TIROS";
					break;

				case "INNOCENTS":
					t.text = "INOCENTES";
					break;

				case "DEATHS":
					t.text = "MORTES";
					break;

				case "PUBLISHED BY":
					t.text = "PUBLICADO POR";
					break;

				// Both credit headings receive the same Portuguese value.
				case "PUBLISHING AND SUPPORT BY":
					t.text = "PUBLICADO POR";
					break;

				case "DEVELOPED BY":
					t.text = "DESENVOLVIDO POR";
					break;

				// This credit key carries a suffix that the corresponding Russian key lacks, and
				// each table matches only its own exact form. A Text holding one table's version
				// of the credit is unchanged by the other table. This entry maps the key to
				// itself.
				case "IVAN PETROV  /  DEVNICK":
					t.text = "IVAN PETROV  /  DEVNICK";
					break;

				case "SPECIAL THANKS":
					t.text = "AGRADECIMENTOS ESPECIAIS";
					break;

				case "BACK":
					t.text = "VOLTAR";
					break;

				case "GAME ACCOUNT REGISTRATION":
					t.text = "REGISTRO DA CONTA DO JOGO";
					break;

				case "NAME":
					t.text = "NOME";
					break;

				case "NICKNAME":
					t.text = "APELIDO";
					break;

				case "EMAIL":
					t.text = "EMAIL";
					break;

				case "PASSWORD":
					t.text = "SENHA";
					break;

				case "REGISTER":
					t.text = "CADASTRAR";
					break;

				case "LOGIN":
					t.text = "LOGIN";
					break;

				// Only this table has this key, so under the Russian setting a label reading
				// exactly this stays English.
				case "PLAY AS GUEST":
					t.text = "JOGAR COMO CONVIDADO";
					break;

				case "MESSAGE SENT":
					t.text = "MENSAGEM ENVIADA";
					break;

				case "REGISTERED":
					t.text = "JÁ REGISTRADO";
					break;

				case "VERIFY FIRST":
					t.text = "VERIFIQUE PRIMEIRO EMAIL";
					break;

				case "Guest's":
					t.text = "Clientes do";
					break;

				case "LOGOUT":
					t.text = "LOGOUT";
					break;

				case "CHECK YOUR EMAIL, VERIFY YOUR ACCOUNT":
					t.text = "CONFIRA SEU EMAIL, CONFIRA SUA CONTA";
					break;

				case "ENTER YOUR PASSWORD":
					t.text = "INSIRA SUA SENHA";
					break;

				// Several all-caps account messages in this stretch have no Russian entry. The
				// mixed-case messages further down are keys in both tables.
				case "ENTER A VALID EMAIL ADDRESS":
					t.text = "INSIRA UM EMAIL VÁLIDO";
					break;

				case "ERROR LOADING GAMER PROFILE OR IT DOESN'T EXISTS":
					t.text = "ERRO AO CARREGAR PERFIL DO JOGADOR OU PERFIL INEXISTENTE";
					break;

				case "THE EMAIL ALREADY HAS BEEN REGISTERED":
					t.text = "ESTE EMAIL JÁ FOI CADASTRADO";
					break;

				case "ENTER A PASSWORD":
					t.text = "INSIRA A SENHA";
					break;

				case "ENTER YOUR NAME":
					t.text = "INSIRA SEU NOME";
					break;

				case "ENTER YOUR NICKNAME":
					t.text = "INSIRA SEU APELIDO";
					break;

				case "WRONG PASSWORD":
					t.text = "SENHA INCORRETA";
					break;

				case "NICKNAME MUST BE 3-32 CHARACTERS AND CAN'T CONTAIN ANY SPECIAL SYMBOLS OR SPACES":
					t.text = "APELIDO PRECISA TER ENTRE 3\u00AD32 CARACTERES E NÃO PODE CONTER SIMBOLOS OU ESPAÇOS EM BRANCO";
					break;

				case "THE NICKNAME IS ALREADY IN USE":
					t.text = "O APELIDO É JÁ EM USO";
					break;

				case "LOADING":
					t.text = "CARREGANDO";
					break;

				case "SAVING":
					t.text = "SALVAMENTO";
					break;

				case "CUSTOMIZE":
					t.text = "CUSTOMIZAR";
					break;

				case "ACHIEVEMENT UNLOCKED!":
					t.text = "CONQUISTA DESBLOQUEADA!";
					break;

				case "PUPPET MASTER":
					t.text = "MESTRE\u00A0DOS\u00A0BONECOS";
					break;

				case "Grab Pooli in the main menu.":
					t.text = "Pegue\u00A0Pooli\u00A0no\u00A0menu\u00A0principal.";
					break;

				case "WELCOME TO DEUL":
					t.text = "BEM-VINDO AO DEUL";
					break;

				case "WHAT WOULD BE YOUR NEXT STEP?":
					t.text = "QUAL SERIA O SEU PRÓXIMO PASSO?";
					break;

				case "ARE YOU SURE?":
					t.text = "VOCÊ TEM CERTEZA?";
					break;

				case "PLAYING AS GUEST WON'T ALLOW YOU\nTO KEEP YOUR GAME PROGRESS IF YOU\nRE-INSTALL DEUL OR USE OTHER DEVICES":
					t.text = "JOGAR COMO CONVIDADO NÃO PERMITE\nQUE VOCÊ MANTENHA SEU JOGO EM ANDAMENTO CASO\nVOCÊ REINSTALE DEUL OU USE OUTROS DISPOSITIVOS";
					break;

				case "I'VE CHANGED MY MIND":
					t.text = "VOLTAR";
					break;

				case "YES":
					t.text = "SIM";
					break;

				case "GET READY":
					t.text = "PREPARE-SE";
					break;

				case "GO":
					t.text = "IR";
					break;

				case "TO SHOOT SOME BOTTLES":
					t.text = "PARA FILMAR ALGUMAS GARRAFAS";
					break;

				case "THE DEUL IS OVER":
					t.text = "O DUELO ACABA";
					break;

				case "TAP HERE OR SWIPE UP TO CONTINUE":
					t.text = "TAP AQUI OU PASSE PARA CONTINUAR";
					break;

				case "WATCH VIDEO AND GET FREE LIVES":
					t.text = "ASSISTA AO VÍDEO E GANHE VIDAS LIVRES";
					break;

				case "SAVE & QUIT":
					t.text = "SALVAR E SAIR";
					break;

				case "BUY BULLETS":
					t.text = "COMPRAR BALAS";
					break;

				case "KILLS":
					t.text = "ASSASSINADOS";
					break;

				case "BULLET SHOP":
					// Sets fontSize to 70 for the shop heading in Portuguese only.
					t.fontSize = 70;
					t.text = "LOJA DE BALAS";
					break;

				case "SURPRISING OPPONENTS SINCE 1836":
					t.text = "SURPREENDENDO OPONENTES DESDE 1836";
					break;

				case "FAME TOKENS AVAILABLE:":
					t.text = "PONTOS DE FAMA DISPONÍVEIS";
					break;

				case "RAZOR\nBULLET":
					t.text = "BALA\nGILETE";
					break;

				case "ABSORBING\nBULLET":
					t.text = "BALA\nABSORVÍVEL";
					break;

				case "INSTANT\nBULLET":
					t.text = "\u00A0BALA\nINSTANTÂNEA";
					break;

				case "NORMAL\nBULLET":
					t.text = "BALA\nCOMUM";
					break;

				// Same label as the Russian entry, with a different font size of 150 instead of
				// 110.
				case "DEFEAT":
					t.text = "DERROTA";
					t.fontSize = 150;
					break;

				case "QUIT TO MENU":
					t.text = "SAIR PARA\nO MENU";
					break;

				case "BUY LIVES":
					t.text = "COMPRAR\nVIDA";
					break;

				case "CONTINUE":
					t.text = "CONTINUAR";
					break;

				case "PLAY AGAIN":
					t.text = "JOGAR\nNOVAMENTE";
					break;

				case "WHAT DO YOU WANT TO IMPROVE?":
					t.text = "O QUE VOCÊ QUER QUE MELHORE?";
					break;

				case "LEVEL UP!":
					t.text = "SUBIR DE NÍVEL!";
					break;

				case "LUCK":
					t.text = "SORTE";
					break;

				case "BULLET SPEED":
					t.text = "VELOCIDADE DA BALA";
					break;

				case "...MORE TO COME":
					t.text = "...HAVERÃO MAIS";
					break;

				case "DIFFICULTY":
					t.text = "DIFICULDADE";
					break;

				case "LVL\n02":
					t.text = "NÍV.\n02";
					break;

				case "LVL\n05":
					t.text = "NÍV.\n05";
					break;

				case "LVL\n10":
					t.text = "NÍV.\n10";
					break;

				case "RAZOR BULLETS UNLOCKED":
					t.text = "BALA GILETE DESBLOQUEADO";
					break;

				case "ABSORBING BULLETS UNLOCKED":
					t.text = "BALA ABSORVÍVEL DESBLOQUEADO";
					break;

				case "INSTANT BULLETS UNLOCKED":
					t.text = "BALA INSTANTÂNEA DESBLOQUEADO";
					break;

				case "RAINBOW BULLET TRAIL UNLOCKED":
					t.text = "ARCO-ÍRIS BALA TRILHA DESBLOQUEADO";
					break;

				case "ENEMY FRANK UNLOCKED":
					t.text = "INIMIGO FRANK DESBLOQUEADO";
					break;

				case "HORSE MASK UNLOCKED":
					t.text = "MÁSCARA DE CAVALO DESBLOQUEADO";
					break;

				case "ENEMY GILZA UNLOCKED":
					t.text = "INIMIGO GILZA DESBLOQUEADO";
					break;

				case "SUDDENLY,\u00A0DISCO!":
					t.text = "DE\u00A0REPENTE,\u00A0DISCO!";
					break;

				case "Pooli and a bad guy both misfired and a random disco event has started.":
					t.text = "Pooli e o vilão erraram e um evento disco começou.";
					break;

				case "SLIPPERY FLOOR":
					t.text = "CHÃO ESCORREGADIO";
					break;

				case "Used device accelerometer while Pooli is dead to drag her body.":
					t.text = "Usou acelerômetro do dispositivo enquanto Pooli está morta para arrastar seu corpo.";
					break;

				case "YOUR DAD WOULD BE PROUD OF YOU":
					t.text = "SEU PAI FICARIA ORGULHOSO DE VOCÊ";
					break;

				case "Killed a bad guy.":
					t.text = "Matou um vilão.";
					break;

				case "LET THE BULLETS HIT THE FLOOR!":
					t.text = "QUE AS BALAS ATINJAM O CHÃO!";
					break;

				case "Shot the floor.":
					t.text = "Atirou no chão.";
					break;

				case "THAT AWKWARD MOMENT":
					t.text = "AQUELE MOMENTO CONSTRANGEDOR";
					break;

				case "Pooli and a bad guy both misfired.":
					t.text = "Pooli e o vilão erraram.";
					break;

				case "YOU WON'T NEED IT ANYMORE":
					t.text = "VOCÊ NÃO PRECISA MAIS DISSO";
					break;

				case "Disarm a bad guy when they're already dead.":
					t.text = "Desarmou um vilão quando ele já estava morto.";
					break;

				case "HEY! GIVE IT BACK!":
					t.text = "EI! DEVOLVA!";
					break;

				case "Lose your gun.":
					t.text = "Perdeu sua arma.";
					break;

				case "IT'S NOT YOUR LUCKY DAY":
					t.text = "ESSE NÃO É O SEU DIA DE SORTE";
					break;

				case "Disarm a bad guy.":
					t.text = "Desarmou um vilão.";
					break;

				case "YOU'RE SO KIND!":
					t.text = "VOCÊ É TÃO GENTIL!";
					break;

				case "Didn't kill an innocent.":
					t.text = "Não matou um inocente.";
					break;

				case "YOU'RE SUCH A BAD PERSON":
					t.text = "VOCÊ É UMA PESSOA TÃO MÁ";
					break;

				case "Killed an innocent.":
					t.text = "Matou um inocente.";
					break;

				case "BABY STEPS: MY FIRST MISFIRE":
					t.text = "PRIMEIROS PASSOS: MEU PRIMEIRO ERRO";
					break;

				case "Tried to shoot too early.":
					t.text = "Tentou atirar muito cedo.";
					break;

				case "DEATH IS ONLY THE BEGINNING":
					t.text = "A MORTE É APENAS O COMEÇO";
					break;

				case "Pooli died.":
					t.text = "Pooli morreu.";
					break;

				case "BORN TO BE A GUN SLINGER":
					t.text = "NASCIDO PARA SER UM ATIRADOR";
					break;

				case "Shoot a bullet, then disarm a bad guy, then kill them.":
					t.text = "Atirou uma bala, desarmou o vilão e então o matou.";
					break;

				case "LOVE AT FIRST SIGHT":
					t.text = "AMOR À PRIMEIRA VISTA";
					break;

				case "Two bullets collided.":
					t.text = "Duas balas se encontraram.";
					break;

				case "WELL, THAT'S LUCKY!":
					t.text = "QUE SORTE!";
					break;

				case "Misfired, then a bad guy missed.":
					t.text = "Errou e o vilão perdeu.";
					break;

				case "BOTTLE CAP'D":
					t.text = "BOTTLE CAP'D";
					break;

				case "Killed by a bottle.":
					t.text = "Morto por uma garrafa.";
					break;

				case "SLICE & DICE":
					t.text = "EXPLOSÃO";
					break;

				case "Unlocked the Razor Bullets.":
					t.text = "Desbloqueou as Balas Gilete.";
					break;

				case "HEADS WILL ROLL":
					t.text = "CABEÇAS VÃO ROLAR";
					break;

				// Case order has no effect on matching. This entry sits among achievement texts
				// but behaves exactly as it would anywhere else in the switch.
				case "RAGDOLL FIGHT":
					t.text = "RAGDOLL LUTA";
					break;

				case "Blew of an enemies head.":
					t.text = "Arrancou a cabeça de um inimigo.";
					break;

				case "BREAK A LEG":
					t.text = "QUEBRE A PERNA";
					break;

				case "Blew of an enemies leg.":
					t.text = "Arrancou a perna de um inimigo.";
					break;

				case "SHAKE MY STRONG HAND":
					t.text = "APERTE A MINHA MÃO";
					break;

				case "Blew of an enemies hand.":
					t.text = "Arrancou a mão de um inimigo.";
					break;

				case "GET IN MY BELLY":
					t.text = "VENHA PRA MINHA BARRIGA";
					break;

				case "Unlocked the Absorbing Bullets.":
					t.text = "Desbloqueou Balas Absorvíveis.";
					break;

				case "OM NOM NOM":
					t.text = "GLUMP GLUMP GLUMP";
					break;

				case "Swallowed an enemies bullet.":
					t.text = "Engoliu a bala de um inimigo.";
					break;

				case "BLINK AND YOU'LL MISS IT":
					t.text = "PISCOU, PERDEU";
					break;

				case "Unlocked the Instant Bullets.":
					t.text = "Desbloqueou a Bala Instantânea.";
					break;

				case "THEY DIDN'T SEE IT COMING":
					t.text = "ELES NÃO VIRAM CHEGAR";
					break;

				case "Killed an enemy with an Instant Bullet.":
					t.text = "Matou um inimigo com uma Bala Instantânea.";
					break;

				case "SMASHING":
					t.text = "DESPEDACE";
					break;

				case "Shot a glass bottle.":
					t.text = "Atirou uma garrafa de vidro.";
					break;

				case "RECYCLING":
					t.text = "RECICLAGEM";
					break;

				case "Shot 100 bottles.":
					t.text = "Atirou 100 garrafas.";
					break;

				case "NICE SPECS":
					t.text = "NICE SPECS";
					break;

				case "Shot off an enemies glasses.":
					t.text = "Disparou fora os óculos de um inimigo.";
					break;

				case "STOP PLAYING WITH YOURSELF":
					t.text = "PARE DE BRINCAR SOZINHO";
					break;

				case "Played a Versus game.":
					t.text = "Jogou um jogo contra.";
					break;

				case "BEAT THE SCORE":
					t.text = "BATER O PLACAR";
					break;

				case "SHOOT BOTTLES":
					t.text = "ATIRAR EM GARRAFAS";
					break;

				case "LOCAL VERSUS":
					t.text = "JOGAR CONTRA - LOCAL";
					break;

				case "GUEST":
					t.text = "CONVIDADO";
					break;

				// These mixed-case messages are the same keys used in the Russian table. They only
				// match when a Text holds the message at the moment Translate runs.
				case "Password must be 8+ characters":
					t.text = "A senha deve ter 8 ou mais caracteres";
					break;

				case "'email' is not a valid email address":
					t.text = "'email' não é um endereço de email válido";
					break;

				case "Email address already in use":
					t.text = "Endereço de email já está em uso";
					break;

				case "Email or password is incorrect":
					t.text = "E-mail ou senha incorreta";
					break;

				case "Nickname must be 3-32 characters consisting of: a-z, A-Z, 0-9, _":
					t.text = "Nome de usuário deve ter entre 3-32 caracteres consistindo em: az, AZ, 0-9, _";
					break;

				case "'nickname' already in use":
					t.text = "'apelido' já está em uso";
					break;

				case "WELCOME TO THE\nTOURNAMENT, NEWCOMER!":
					t.text = "BEM-VINDO\nAO TORNEIO, NOVATO!";
					break;

				case "RULES ARE VERY SIMPLE:\nWAIT UNTIL YOUR OPPONENT MOVES,\nTHEN SHOOT THEM FIRST TO WIN":
					t.text = "AS REGRAS SÃO MUITO SIMPLES:\nESPERE O MOVIMENTO DO SEU OPONENTE,\nENTÃO MATE-O PRIMEIRO PARA VENCER";
					break;

				case "PER EVERY DEUL YOU CAN GET SCORE POINTS:\n3 SP FOR BULLET HIT, 2 SP FOR OPPONENT DISARM\nAND 1 SP FOR ENEMY KILL (YOU CAN COMBINE THEM)":
					t.text = "PARA CADA DUELO VOCÊ PODE MARCAR PONTOS:\n3 PTS PARA BALA ATINGIDA, 2 PTS PARA OPONENTE DESARMADO\nE 1 PT PARA OPONENTE MORTO (VOCÊ PODE COMBINÁ-LOS).";
					break;

				case "FOR EVERY ACTION YOU ALSO RECEIVE OR LOSE FAME TOKENS\nWHICH YOU CAN SPEND AT THE END OF EVERY DEUL,\nUSE THEM TO PURCHASE CUSTOMIZABLE ITEMS\nOR SPECIAL BULLETS":
					t.text = "PARA CADA AÇÃO VOCÊ PODE TAMBÉM RECEBER OU PERDER PONTOS DE FAMA,\nOS QUAIS VOCÊ PODE USAR NO FIM DE CADA DUELO\nPARA COMPRAR ITENS CUSTOMIZÁVEIS\nOU BALAS ESPECIAIS";
					break;

				case "GOT IT!":
					t.text = "ENTENDI!";
					break;

				// The purchase labels get the same fontSize of 14 as in the Russian table.
				case "BUY 5 LIVES\n& 1200 FT":
					t.text = "COMPRAR 5 VIDAS\nE 1200 FT";
					t.fontSize = 14;
					break;

				case "BUY 12 LIVES\n& 2400 FT":
					t.text = "COMPRAR 12 VIDAS\nE 2400 FT";
					t.fontSize = 14;
					break;

				case "BUY 50 LIVES\n& 10000 FT":
					t.text = "COMPRAR 50 VIDAS\nE 10000 FT";
					t.fontSize = 14;
					break;

				case "BUY 150 LIVES\n& 25000 FT":
					t.text = "COMPRAR 150 VIDAS\nE 25000 FT";
					t.fontSize = 14;
					break;

				case "BUY 500 LIVES\n& MILLION FT":
					t.text = "COMPRAR 500 VIDAS\nE MILHÕES FT";
					t.fontSize = 14;
					break;

				case "BUY LIVES AND FAME TOKENS":
					t.text = "COMPRAR VIDAS E PONTOS DE FAMA";
					break;

				case "ANTIGRAVI\nBULLET":
					t.text = "BALA\nANTIGRAVI";
					break;

				case "ANTIGRAV AMMO":
					t.text = "ANTIGRAVI BALAS";
					break;

				case "RAZOR AMMO":
					t.text = "GILETE BALAS";
					break;

				case "INSTANT AMMO":
					t.text = "INSTANTÂNEA BALAS";
					break;

				case "ABSORBING AMMO":
					t.text = "ABSORVÍVEL BALAS";
					break;

				case "LVL\n12":
					t.text = "NÍV.\n12";
					break;

				case "ANTIGRAVI BULLETS UNLOCKED":
					t.text = "BALA ANTIGRAVITAÇÃO DESBLOQUEADO";
					break;

				case "SPREAD YOUR WINGS":
					t.text = "ABRA SUAS ASAS";
					break;

				case "Unlocked the Anti Gravitation bullets.":
					t.text = "Desbloqueou a Bala anti gravitação.";
					break;

				case "FLY MY PRETTIES":
					t.text = "VOAR MEUS ENFEITES";
					break;

				case "Killed an enemy using anti gravitation bullet.":
					t.text = "Matou um inimigo com uma Bala anti gravitação.";
					break;

				case "IT HAPPENS":
					t.text = "ACONTECE";
					break;

				case "Pooli and a bad guy both lost their guns.":
					t.text = "Pooli e um cara mau ambos perderam suas armas.";
					break;

				case "NO ONE TO TELL THE STORY":
					t.text = "NINGUÉM VAI CONTAR UMA HISTÓRIA";
					break;

				case "Pooli and a bad guy killed each other.":
					t.text = "Pooli e um cara mau mataram uns aos outros.";
					break;

				case "CLOSE":
					t.text = "FECHAR";
					break;

				case "NUTCRACKER":
					t.text = "QUEBRA-NOZES";
					break;

				case "Do a crotch kill.":
					t.text = "Fazer uma matança virilha.";
					break;

				case "SHATTERING":
					t.text = "QUEBRANDO";
					break;

				case "Shoot a window out but nothing else and survive.":
					t.text = "Atire uma janela fora, mas nada mais e sobreviver.";
					break;

				case "DO YOU FEEL LUCKY, PUNK?":
					t.text = "VOCÊ SENTE AFORTUNADO, PUNK?";
					break;

				case "Don't move and don't die.":
					t.text = "Não se mova e não morrem.";
					break;

				case "A VIEW TO KILL":
					t.text = "A VISTA PARA MATAR";
					break;

				case "Knock an enemy out of a window.":
					t.text = "Bata um inimigo para fora de uma janela.";
					break;

				case "SPECCY UPPIES":
					t.text = "SPEKKIS CUNHAGEM";
					break;

				case "Shoot glasses in the air.":
					t.text = "Vidros de tiro no ar.";
					break;

				case "GUNNY UPPIES":
					t.text = "PISTOLA CUNHAGEM";
					break;

				case "Shoot a gun in the air.":
					t.text = "Disparar uma arma no ar.";
					break;

				case "W-W-W-WINDOW BREAKER":
					t.text = "J-J-J-JANELA BREAKER";
					break;

				case "Break a window using an enemies gun.":
					t.text = "Quebre uma janela usando uma pistola de inimigos.";
					break;

				case "SATISFACTION":
					t.text = "SATISFAÇÃO";
					break;

				case "Shot out the bulb in Versus mode.":
					t.text = "Tiro a lâmpada no modo Versus.";
					break;

				// Last key of the table. There is no default, so anything unmatched keeps its text
				// and font size.
				case "QUIT":
					t.text = "SAIR";
					break;

				}

			}
				

		}

		// Same rule as in TranslateInputFields: the message is logged for any setting other than
		// "English", whether or not any Text matched.
		if (GameData.language_settings != "English") {
		
			// print is MonoBehaviour's static wrapper around Debug.Log, which is why this static
			// method can call it without an instance.
			print("Translated every text component.");
		}

	}

}
