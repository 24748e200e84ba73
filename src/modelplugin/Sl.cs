/*
 * Builds an in-memory table of interface strings, each keyed by an identifier and holding five
 * translations. Sl fills its public dictionary in its constructor with one SlLanguage per key. A
 * caller looks an entry up by key, then asks that SlLanguage for one language by integer index
 * through getLanguage. Nothing here chooses the active language index; the caller supplies it.
 */
#region Using Statements
using System;
using System.Collections.Generic;
#endregion
///Language List
namespace modelplugin
{

/// <summary>
/// Each new instance rebuilds the whole table in its constructor, repeating every Add call and
/// allocating a fresh SlLanguage per entry.
/// </summary>
public class Sl {	
 /// <summary>
 /// Keys are compared by the default case-sensitive string comparer, so 'KILL' and 'killnor', or
 /// 'LEVEL ' with its trailing space and 'level', are separate entries. The field is public and
 /// writable, so outside code can add or replace entries after construction.
 /// </summary>
 public Dictionary<string,SlLanguage>  languages=new Dictionary<string, SlLanguage>();
 	/// <summary>
 	/// Dictionary.Add throws ArgumentException when the key is already present, so a line added
 	/// here with an existing key makes construction fail instead of replacing that entry.
 	/// </summary>
 	public Sl()
 	{ 		

// Language List
 languages.Add("1 PLAYER",new SlLanguage( "1 PLAYER", "1 プレーヤー", "1 플레이어", "1 ИГРОК", "1 NGƯỜI CHƠI")); 
 // The key need not match the displayed text: the key here is '2 PLAYER' while the English text is
 // '2 PLAYERS', so lookups must use the key.
 languages.Add("2 PLAYER",new SlLanguage( "2 PLAYERS", "2 プレーヤー", "2 플레이어", "2 ИГРОКА", "2 NGƯỜI CHƠI")); 
 languages.Add("OPTIONS",new SlLanguage( "OPTIONS", "オプション", "옵션", "ОПЦИИ", "CÀI ĐẶT")); 
 languages.Add("BOOSTERS",new SlLanguage( "BOOSTERS", "ブースター", "부스터", "БУСТЕРЫ", "BOOSTERS")); 
 languages.Add("MORE GAMES",new SlLanguage( "MORE GAMES", "他のゲーム", "더 많은 게임들", "ЕЩЕ ИГРЫ", "GAME KHÁC")); 
 languages.Add("EXIT",new SlLanguage( "EXIT", "出口", "출구", "ВЫХОД", "THOÁT")); 
 languages.Add("START",new SlLanguage( "START", "開始", "스타트", "СТАРТ", "BẮT ĐẦU")); 
 languages.Add("BACK",new SlLanguage( "BACK", "バック", "뒤로", "НАЗАД", "TRỞ LẠI")); 
 languages.Add("RESET",new SlLanguage( "RESET", "リセット", "다시 놓기", "СБРОС", "LẬP LẠI")); 
 languages.Add("CANCEL",new SlLanguage( "CANCEL", "キャンセル", "취소하다", "ОТМЕНА", "HỦY")); 
 languages.Add("CONTINUE",new SlLanguage( "CONTINUE", "持続する", "잇다", "ПРОДОЛЖИТЬ", "TIẾP TỤC"));
 languages.Add("SELECT LEVEL",new SlLanguage( "SELECT LEVEL", "選択レベル", "레벨 선택", "ВЫБРАТЬ УРОВЕНЬ", "CHỌN LEVEL"));
 // Empty strings are stored as given, and getLanguage returns them unchanged for that index, so
 // for index 1 this entry yields an empty label.
 languages.Add("LEVEL ",new SlLanguage( "LEVEL ", "", "", "УРОВЕНЬ ", "")); 
 languages.Add("level",new SlLanguage( "level", "レベル", "수평", "уровень", "level"));
 languages.Add("Best:",new SlLanguage( "Best:", "ベスト", "베스트", "Лучший:", "Điểm cao:"));
 languages.Add("ENDLESS MODE",new SlLanguage( "ENDLESS MODE", "無限モード", "무한 모드", "БЕСКОНЕЧНЫЙ РЕЖИМ", "CHẾ ĐỘ ENDLESS"));
 languages.Add("CAMPAIGN SELECT",new SlLanguage( "CAMPAIGN SELECT", "キャンペーン選択", "캠페인 선택", "ВЫБОР КАМПАНИИ", "CHỌN CHIẾN DỊCH"));  
 languages.Add("LOCKED",new SlLanguage( "LOCKED", "ロックされた", "잠김", "ЗАКРЫТО", "KHÓA"));
 languages.Add("UNLOCK",new SlLanguage( "UNLOCK", "ロック解除する", "잠금 해제", "ОТКРЫТЬ", "MỞ KHÓA"));
 languages.Add("MAIN MENU",new SlLanguage( "MAIN MENU", "メニュー", "메인 메뉴", "В МЕНЮ", "MENU"));
 languages.Add("TO LEVELS",new SlLanguage( "TO LEVELS", "レベルへ", "수준으로", "К УРОВНЯМ", "ĐẾN LEVELS"));
 languages.Add("NEXT LEVEL",new SlLanguage( "NEXT LEVEL", "次のレベル", "다음 레벨", "СЛЕД.", "LEVEL SAU"));
 languages.Add("RETRY",new SlLanguage( "RETRY", "リトライ", "다시 해 보다", "ЕЩЕ РАЗ", "THỬ LẠI")); 
 languages.Add("REPLAY",new SlLanguage( "REPLAY", "リプレイ", "다시 하다", "ПОВТОР", "CHƠI LẠI")); 
 languages.Add("PAUSE",new SlLanguage( "PAUSE", "ポーズ", "중지", "ПАУЗА", "TẠM DỪNG"));
 languages.Add("RESUME",new SlLanguage( "RESUME", "履歴書", "이력서", "ПРОДОЛЖ.", "TIẾP TỤC"));
 languages.Add("RESTART",new SlLanguage( "RESTART", "再起動", "재시작", "ЗАНОВО", "KHỞI ĐỘNG LẠI"));
 languages.Add("Time:",new SlLanguage( "Time:", "時間:", "시각:", "Время:", "Thời gian:"));
 languages.Add("Kills:",new SlLanguage( "Kills:", "殺害:", "살인:", "Убито:", "Giết:"));
 languages.Add("KILLS",new SlLanguage( "KILLS", "殺害", "살인", "УБИТО", "GIẾT"));
 languages.Add("KILL",new SlLanguage( "KILL", "殺害", "살인", "Убить", "GIẾT"));
 // Key 'killnor' holds lowercase English text and is separate from the uppercase 'KILL' entry
 // above.
 languages.Add("killnor",new SlLanguage( "kill", "", "", "Убить", ""));  
 languages.Add("UnlockDesc",new SlLanguage( "Are you sure want to unlock this campaign?", "このキャンペーンのロックを解除してもよろしいですか？", "이 캠페인의 잠금을 해제 하시겠습니까?", "Вы уверены, что хотите, чтобы разблокировать эту кампанию?", "Bạn có thực sự muốn mua chiến dịch này?"));
 languages.Add("YES",new SlLanguage( "YES", "はい", "예", "да", "ĐỒNG Ý")); 
 languages.Add("NO",new SlLanguage( "NO", "", "아니", "", "KHÔNG"));
 languages.Add("CLASSIC STICK",new SlLanguage( "Classic", "クラシック", "권위 있는", "Классическая", "")); 
 languages.Add("Argry STICK",new SlLanguage( "Argry", "アドバンスト", "많은", "Сердитый", "")); 
 languages.Add("Rugby STICK",new SlLanguage( "Rugby", "", "", "Регби", ""));
 languages.Add("Baseball STICK",new SlLanguage( "Baseball", "", "", "бейсбол", ""));
 languages.Add("Pilot STICK",new SlLanguage( "Pilot", "", "", "пилот", ""));
 languages.Add("Rich STICK",new SlLanguage( "Rich man", "", "", "Богатый человек", ""));
 languages.Add("Santa vs Pumpkin",new SlLanguage( "Santa vs Pumpkin", "", "", "Санта Против Тыква", ""));
 languages.Add("Captain America Hero",new SlLanguage( "Captain America Hero", "", "", "Капитан Америка герой", ""));
 languages.Add("DEADPOOL Hero",new SlLanguage( "DEADPOOL Hero", "", "", "DEADPOOL герой", ""));
 languages.Add("Hulk Hero",new SlLanguage( "Hulk Hero", "", "", "Hulk герой", ""));
 languages.Add("Iron Hero",new SlLanguage( "Iron Hero", "", "", "Iron герой", ""));
 languages.Add("Spiderman Hero",new SlLanguage( "Spiderman Hero", "", "", "Spiderman герой", ""));
 languages.Add("STICK BOXING",new SlLanguage( "BOXING", "ボクサー", "권투 선수", "Боксер", ""));
 languages.Add("Boosters Desc",new SlLanguage( "(Click on icon to buy)", "(買うにはアイコンをクリックしてください)", "(구매할 아이콘을 클릭하십시오.)", "(Нажми на иконку для покупки)", "(Ấn vào biểu tượng để mua)"));
 // Text can carry embedded newlines, as in the Russian slot here, and the caller receives them as
 // part of the string.
 languages.Add("Health Booster Desc",new SlLanguage( "Totally restored health of the stickman", "スティックマンの完全に回復した健康", "막대기의 건강을 완전히 복원했습니다.", "Полностью восполняет\nздоровье стикмена", "Hoàn toàn phục hồi sức khỏe của stickman"));
 languages.Add("Strength Booster Desc",new SlLanguage( "Increase stickman's strength in 2 times", "スティックマンの強さを2倍に増やす", "2 번에 막대기의 힘을 올리십시오.", "Увеличивает силу стикмена в 2 раза", "Tăng sức mạnh stickman trong 2 lần"));
 languages.Add("Kill Booster Desc",new SlLanguage( "Kills the enemy stickman",  "敵のスティックマンを殺す",  "적 봉쇄자를 죽인다.",  "Убивает вражеского стикмена", "Giết chết kẻ thù stickman"));
 // From here on, many entries leave the Japanese, Korean and Vietnamese slots empty, so those
 // indexes return empty text for them.
 languages.Add("Shield Booster Desc",new SlLanguage( "Protects you against damage within 5s", "", "", "Защищает Вас от повреждения в течение 5 секунд", ""));
 languages.Add("Weapon Booster Desc",new SlLanguage( "Random use a weapon", "", "", "Случайное использование оружие", ""));
 languages.Add("Cost:",new SlLanguage( "Cost:", "コスト：", "비용:", "Цена:", "Giá:"));
 languages.Add("P1 Stickman:",new SlLanguage( "P1 Stickman:", "P1 Stickman:", "P1 Stickman:", "И1 Стикмен:", "P1 Stickman:"));
 languages.Add("P2 Stickman:",new SlLanguage( "P2 Stickman:", "P2 Stickman:", "P2 Stickman:", "И2 Стикмен:", "P2 Stickman:"));
 languages.Add("Simple:",new SlLanguage( "Simple", "", "", "Простой", ""));
 languages.Add("Angry:",new SlLanguage( "Angry", "", "", "Сердитый", ""));
 languages.Add("pumpkin:",new SlLanguage( "Pumpkin", "", "", "тыква", ""));
 // The keys ending in a colon form a set separate from the similar 'STICK' keys above. For
 // example, 'baseball:' maps to English 'Rugby' and 'cap:' maps to 'Baseball', so the key alone
 // does not tell what text is shown.
 languages.Add("baseball:",new SlLanguage( "Rugby", "", "", "Регби", ""));
 languages.Add("cap:",new SlLanguage( "Baseball", "", "", "бейсбол", ""));
 languages.Add("Pilot cap:",new SlLanguage( "Pilot", "", "", "пилот", ""));
 languages.Add("rickman:",new SlLanguage( "Rich man", "", "", "Богатый человек", ""));
 languages.Add("santa:",new SlLanguage( "Santa", "", "", "Санта", ""));
 languages.Add("caption:",new SlLanguage( "Captain America", "", "", "Captain America", ""));
 languages.Add("deadpool:",new SlLanguage( "DeadPoolman", "", "", "DeadPoolman", ""));
 languages.Add("hulk:",new SlLanguage( "Hulkman", "", "", "Hulkman", ""));
 languages.Add("iron:",new SlLanguage( "Ironman", "", "", "Ironman", ""));
 languages.Add("spider:",new SlLanguage( "Spiderman", "", "", "Spiderman", ""));
 languages.Add("None:",new SlLanguage( "None", "", "", "Нет", ""));
 languages.Add("Stick:",new SlLanguage( "Stick", "", "", "Палка", ""));
 languages.Add("Pistol:",new SlLanguage( "Pistol", "", "", "Пистолет", ""));
 languages.Add("Sword:",new SlLanguage( "Sword", "", "", "Меч", ""));
 languages.Add("Wrench:",new SlLanguage( "Wrench", "", "", "Гаечный ключ", ""));
 languages.Add("Baton:",new SlLanguage( "Baton", "", "", "Дубинка", ""));
 languages.Add("Dagger:",new SlLanguage( "Dagger", "", "", "Кинжал", ""));
 languages.Add("Boxing:",new SlLanguage( "Boxing", "", "", "Бокс", ""));
 languages.Add("Axe:",new SlLanguage( "Axe", "", "", "Топор", ""));
 languages.Add("Axe2:",new SlLanguage( "Axe2", "", "", "Топор2", ""));
 languages.Add("Scythe:",new SlLanguage( "Scythe", "", "", "коса", ""));
 languages.Add("Hammer:",new SlLanguage( "Hammer", "", "", "Молот", ""));
 languages.Add("Nunchunks:",new SlLanguage( "Nunchunks", "", "", "Нунчаки", ""));
 languages.Add("Origin:",new SlLanguage( "Origin", "", "", "Простая", ""));
 languages.Add("SideSpikes:",new SlLanguage( "Spikes 1", "", "", "Шипы 1", ""));
 languages.Add("TopBotSpikes:",new SlLanguage( "Spikes 2", "", "", "Шипы 2", ""));
 languages.Add("FullSpikes:",new SlLanguage( "Spikes 3", "", "", "Шипы 3", ""));
 languages.Add("Trap:",new SlLanguage( "Trap", "", "", "Ловушка", ""));
 languages.Add("Springs:",new SlLanguage( "Springs", "", "", "Пружина", ""));
 languages.Add("Stone:",new SlLanguage( "Stone", "", "", "Kамень", ""));
 languages.Add("SideSawblade:",new SlLanguage( "Saw blade 1", "", "", "Лезвие пилы 1", ""));
 languages.Add("TopSawblade:",new SlLanguage( "Saw blade 2", "", "", "Лезвие пилы 2", ""));
 languages.Add("LeftRightSawblade:",new SlLanguage( "Saw blade 3", "", "", "Лезвие пилы 3", ""));
 languages.Add("FullSawblade:",new SlLanguage( "Saw blade 4", "", "", "Лезвие пилы 4", ""));
 languages.Add("SideGroupSprings:",new SlLanguage( "Group of Springs 1", "", "", "Группа пружин 1", ""));
 languages.Add("TopGroupSprings:",new SlLanguage( "Group of Springs 2", "", "", "Группа пружин 2", ""));
 languages.Add("LeftRightGroupSprings:",new SlLanguage( "Group of Springs 3", "", "", "Группа пружин 3", ""));
 languages.Add("FullGroupSprings:",new SlLanguage( "Group of Springs 4", "", "", "Группа пружин 4", ""));
 languages.Add("Rectangle:",new SlLanguage( "Rectangle", "", "", "Прямоугольник", ""));
 languages.Add("Polygons:",new SlLanguage( "Polygons", "", "", "Полигоны", ""));
 languages.Add("Circle:",new SlLanguage( "Circle", "", "", "Круг", ""));
 languages.Add("P1 Left Arm:",new SlLanguage( "P1 Left Arm:", "", "", "И1 Лев. Рука:", ""));
 languages.Add("P1 Right Arm:",new SlLanguage( "P1 Right Arm:", "", "", "И1 Прав. Рука:", ""));
 languages.Add("P2 Left Arm:",new SlLanguage( "P2 Left Arm:", "", "", "И2 Лев. Рука:", ""));
 languages.Add("P2 Right Arm:",new SlLanguage( "P2 Right Arm:", "", "", "И2 Прав. Рука:", ""));
 languages.Add("Arena:",new SlLanguage( "Arena:", "", "", "Арена:", ""));
 languages.Add("Particles:",new SlLanguage( "Particles:", "", "", "Частицы:", ""));
 languages.Add("Sounds:",new SlLanguage( "Sounds:", "", "", "Звуки:", ""));
 languages.Add("Music:",new SlLanguage( "Music:", "", "", "Музыка:", ""));
 languages.Add("Joystick Side:",new SlLanguage( "Joystick Side:", "", "", "Джойстик:", ""));
 languages.Add("Language:",new SlLanguage( "Language:", "", "", "язык:", ""));
 // Keys such as 'Left', 'On' and 'Off' have no trailing colon, unlike the label keys just above,
 // so the exact spelling of each key matters for lookup.
 languages.Add("Left",new SlLanguage( "Left", "", "", "Слева", ""));
 languages.Add("Right",new SlLanguage( "Right", "", "", "Справа", ""));
 languages.Add("On",new SlLanguage( "On", "", "", "вкл", ""));
 languages.Add("Off",new SlLanguage( "Off", "", "", "выкл", ""));
 languages.Add("ExitDesc",new SlLanguage( "Do you really want to exit the game?", "", "", "Хочешь покинуть игру?", ""));
 languages.Add("Exit Game",new SlLanguage( "Exit Game", "", "", "Покинуть Игру", ""));
 languages.Add("DAILY REWARD",new SlLanguage( "DAILY REWARD", "", "", "ЕЖЕДНЕВНЫЙ ПРИЗ", ""));
 // These keys join an amount and a day number ('1001 day' is 100 followed by 1). The English text
 // splits them with a newline, so '100' sits above '1 day'.
 languages.Add("1001 day",new SlLanguage( "100\n1 day", "", "", "100\n1 день", ""));
 languages.Add("2502 day",new SlLanguage( "250\n2 day", "", "", "250\n2 день", ""));
 languages.Add("5003 day",new SlLanguage( "500\n3 day", "", "", "500\n3 день", ""));
 languages.Add("10004 day",new SlLanguage( "1000\n4 day", "", "", "1000\n4 день", ""));
 languages.Add("20005 day",new SlLanguage( "2000\n5 day", "", "", "2000\n5 день", ""));
 languages.Add("COLLECT",new SlLanguage( "COLLECT", "", "", "ЗАБРАТЬ", ""));
 languages.Add("Tutor",new SlLanguage( "Use joystick to move\nstickman's head", "", "", "Используй джойстик для\nуправления головой стикмена", ""));
 languages.Add("DON'T SHOW AGAIN",new SlLanguage( "DON'T SHOW AGAIN", "", "", "НЕ ПОКАЗЫВАТЬ", ""));
 languages.Add("KillThemAll",new SlLanguage( "Kill all enemies", "", "", "Убить всех врагов", ""));
 languages.Add("NoBoosters",new SlLanguage( "Don't use any booster", "", "", "Без бустеров", ""));
 // Leading and trailing spaces and symbols inside these strings, such as the '%' text here and
 // 'Complete in ' below, are stored exactly and appear in any text built from them.
 languages.Add("HealthLeft",new SlLanguage( "% health left", "", "", "% здоровья", ""));
 languages.Add("Complete in",new SlLanguage( "Complete in ", "", "", "Завершить за ", ""));
 languages.Add("NSeconds",new SlLanguage( "seconds", "", "", "сек", ""));
 languages.Add("Hold on",new SlLanguage( "Hold on", "", "", "Продержаться", ""));
 languages.Add("enemies",new SlLanguage( "enemies", "", "", "врагов", ""));
 languages.Add("Go!",new SlLanguage( "Go", "", "", "ВПЕРЕД", ""));
 // 'GameCampaign' ends with a newline and 'COMPLETED!' starts with one, so joining them with text
 // in between yields three lines.
 languages.Add("GameCampaign",new SlLanguage( "CAMPAIGN\n", "", "", "КОМПАНИЯ\n", ""));
 languages.Add("COMPLETED!",new SlLanguage( "\nIS COMPLETED!", "", "", "\nЗАВЕРШЕНА!", ""));
 languages.Add("WIN!",new SlLanguage( "WIN", "", "", "ВЫИГРАТЬ", ""));
 languages.Add("LOSE!",new SlLanguage( "LOSE", "", "", "ПОРАЖЕНИЕ", ""));
 languages.Add("BoostersUnavailable",new SlLanguage( "Boosters are not available in this mode", "", "", "Бустеры не доступны\nв этом режиме", ""));
 languages.Add("VERSUS",new SlLanguage( "VERSUS", "", "", "ДРУГ ПРОТИВ ДРУГА", ""));
 languages.Add("ENDLESS",new SlLanguage( "ENDLESS", "", "", "БЕСКОНЕЧНЫЙ", ""));
 languages.Add("OnlyOneBooster",new SlLanguage( "You can only use one booster per fight", "", "", "Только один бустер можно использовать за бой", ""));
 // This is the last entry; looking up any other key through the dictionary indexer throws
 // KeyNotFoundException.
 languages.Add("Replay:",new SlLanguage( "Replay:", "", "", "Обзор:", ""));
 }

	
}
/// <summary>
/// Holds one translation per language slot, in the fixed order English, Japanese, Korean, Russian,
/// Vietnamese, which matches the constructor parameters and the indexes in getLanguage.
/// </summary>
public class SlLanguage
{  
  /// <summary>
  /// The fields are public, so a caller can overwrite a single translation after construction.
  /// </summary>
  public string  lanenglish;
  public string  lanjapan;

  public string  lankorea;
  public string  lanrussia;	
  public string  lanvietnam;
  /// <summary>
  /// Arguments are taken by position with no null or empty check, so passing them in a different
  /// order swaps languages without any error.
  /// </summary>
  public SlLanguage(string le,string lj,string lk, string lr, string lv)
  {
   lanenglish=le; lanjapan=lj; 
   lankorea=lk; lanrussia=lr;
   lanvietnam=lv;
  }
  
  /// <summary>
  /// Maps index 0 to English, 1 to Japanese, 2 to Korean, 3 to Russian and 4 to Vietnamese; any
  /// other value, including a negative one, returns the English text. For example, on the 'EXIT'
  /// entry getLanguage(3) gives 'ВЫХОД' and getLanguage(7) gives 'EXIT'.
  /// </summary>
  public string getLanguage(int lang)
  {
  // Each check returns the stored slot as it is, so an empty or null slot comes back empty or null
  // rather than falling back to English.
  if(lang==0) return lanenglish;
  if(lang==1) return lanjapan;
  if(lang==2) return lankorea;
  if(lang==3) return lanrussia;
  if(lang==4) return lanvietnam;
  // This fallback covers only indexes outside 0 to 4, not an empty slot within that range.
  return lanenglish;
  }
  
  
}

}
