/*
 * Looks up the game's display text (menu labels, stat names, prompts and stage dialogue) in one of
 * eight per-language string arrays, chosen by a shared static language index. The index points
 * into the SystemLanguage array sl. setLang, setCurLangIdx and changeToNextLangIdx move that
 * index, and getCurLangIdx reads it back. getStr turns a STR key into an array position and
 * returns the entry from the table for the current language. Because everything is static, a
 * language change made anywhere affects every later getStr call in the process.
 */
using UnityEngine;

/// <summary>
/// Holds only static members, so callers use the class name directly and no instance is ever needed
/// to read or switch the language.
/// </summary>
public class DfLangLib
{
    /// <summary>
    /// Position in sl of the active language, shared by every caller. It starts at 0, which is
    /// English, so getStr works before any setter runs. The value -1 means the language is not
    /// chosen yet, and getStr resolves it from saved options. Apart from -1, getStr indexes sl
    /// directly, so any stored value must stay within 0 to sl.Length - 1.
    /// </summary>
    private static int curLangIdx = 0;
    /// <summary>
    /// Defines the order of the supported languages. Index 0 to 7 here matches STR.ENGLISH to
    /// STR.FRENCH, and it matches the eight language names that open every string table. Reordering
    /// this array changes which saved index means which language. getStr switches on the language
    /// value and not on the position, so table selection itself would still follow the language.
    /// </summary>
    private static SystemLanguage[] sl = { SystemLanguage.English, SystemLanguage.Korean, SystemLanguage.Chinese
    , SystemLanguage.Spanish, SystemLanguage.Portuguese, SystemLanguage.Russian, SystemLanguage.Japanese, SystemLanguage.French};

    /// <summary>
    /// Maps a SystemLanguage to its position in sl and stores it as the current index. If the
    /// language is not in sl, such as German, no branch fires and curLangIdx keeps its previous
    /// value. The caller gets no signal that the request was ignored.
    /// </summary>
    public static void setLang(SystemLanguage p)
    {
        // Scans the whole array without breaking early, so if a language appeared twice the last
        // match would win. With the eight distinct entries above, at most one position can match.
        for (int i = 0, idx = sl.Length; i < idx; i++)
        {
            if (sl[i] == p)
            {
                curLangIdx = i;
            }
        }
    }
    /// <summary>
    /// Returns the raw index, which is -1 if setCurLangIdx(-1) ran and getStr has not yet resolved
    /// it from saved options.
    /// </summary>
    public static int getCurLangIdx()
    {
        return curLangIdx;
    }
    /// <summary>
    /// Stores the index with no range check. Passing -1 makes the next getStr call read the saved
    /// language option. Any other value must be a valid position in sl, because getStr uses it
    /// directly as an array index.
    /// </summary>
    public static void setCurLangIdx(int idx)
    {
        curLangIdx = idx;
    }
    /// <summary>
    /// Advances to the next language in sl order and wraps past the end, returning the new index so
    /// a caller can show or save it. Repeated calls cycle English, Korean, Chinese, Spanish,
    /// Portuguese, Russian, Japanese, French, then English again. From -1 the first call lands on
    /// 0.
    /// </summary>
    public static int changeToNextLangIdx()
    {
        curLangIdx = curLangIdx + 1;
        // Worked example: at French, index 7, adding 1 gives 8. That equals sl.Length, so the
        // index resets to 0, which is English. Comparing with >= instead of == also pulls any
        // larger stored value back to 0.
        if (curLangIdx >= sl.Length)
        {
            curLangIdx = 0;
        }
        return curLangIdx;
    }
    /// <summary>
    /// Each member's number is the array position of its text in every language table, because
    /// getStr casts the member to int and indexes with it. Values run consecutively from 0 to 120.
    /// Inserting a key in the middle shifts every later number, so the matching string must be
    /// inserted at the same place in all eight tables.
    /// </summary>
    public enum STR
    {
        /// <summary>
        /// Keys 0 to 7 name the languages in the same order as sl, so a language menu can show
        /// getStr((STR)i) for sl[i]. Every table holds the same native-script names here, so each
        /// language keeps the same name whatever the current language is.
        /// </summary>
        ENGLISH = 0,
        KOREAN = 1,
        CHINESE = 2,
        SPANISH = 3,
        PORTUGUESE = 4,
        RUSSIAN = 5,
        JAPANESE = 6,
        FRENCH = 7,
        /// <summary>
        /// Generic confirmation answers, shared by the dialogs in this enum such as
        /// DOYOUWANTTOGIVEUP and EXITGAME.
        /// </summary>
        YES = 8,
        NO = 9,
        /// <summary>
        /// Entries 10 and 11 are multi-line prompts. The embedded \n breaks the line when the text
        /// is displayed.
        /// </summary>
        DOYOUWANTTOGIVEUP = 10,
        CONTINUEPLAY = 11, 
        /// <summary>
        /// Menu labels, the four attack names, the stat names shown with STATUS and NEXTLEVEL, the
        /// two advertisement prompts, and the main-screen buttons. Each keeps its own explicit
        /// number even though several share one source line.
        /// </summary>
        ABILITY = 12, KYUKPA = 13, HADOKEN = 14, ATATA = 15, COKIO = 16, HEALTH = 17, DAMAGE = 18, AGILITY = 19, COOLTIME = 20, RANGE = 21, DURATION = 22, LEVEL = 23, STATUS = 24, NEXTLEVEL = 25, REBIRTHWITHAD = 26, WATCHADPLAYFAST = 27, START = 28, UPGRADE = 29, PLAYER = 30, PET = 31, EXITGAME = 32,
        FIGHTSUIT = 33,
        /// <summary>
        /// Story lines from entry 34 onward are dialogue, not UI labels. Their key names paraphrase
        /// the English text, so when the wording changes only the strings in the tables need
        /// editing and the keys can stay.
        /// </summary>
        HEYOLDMANNOTITSTILLGOINGON = 34,
        GIVEMEMORETIMEPLZ = 35,
        YOUSTILLDONOTUNDERSTANDPOWER = 36,
        ICANTWAITNOMORE = 37,
        WHAAATA = 38,
        HEREISMYSPECIALATTACK = 39,
        YOUWON = 40,
        YOUAREATERRIBLEREMNATNOW = 41,
        GRANDPA = 42,
        MYBABYYOUSHOULDNEVERGOTOHIM = 43,
        IDONOTKNOWWHYGRANDPAWOULDNOT = 44,
        AFEWYEARSLATERICAMTOHIM = 45,

        /// <summary>
        /// Stage dialogue keys are named STAGE, then a stage number, then the line's order within
        /// that stage. Most groups have three lines, but STAGE0 has two, STAGE80 four, STAGE200 six
        /// and STAGE201 nine. A group's size is set only by how many keys are listed, not by any
        /// rule elsewhere in this class.
        /// </summary>
        STAGE0_0 = 46,
        STAGE0_1 = 47,
        STAGE10_1 = 48,
        STAGE10_2 = 49,
        STAGE10_3 = 50,
        STAGE20_1 = 51,
        STAGE20_2 = 52,
        STAGE20_3 = 53,
        STAGE30_1 = 54,
        STAGE30_2 = 55,
        STAGE30_3 = 56,
        STAGE40_1 = 57,
        STAGE40_2 = 58,
        STAGE40_3 = 59,
        STAGE50_1 = 60,
        STAGE50_2 = 61,
        STAGE50_3 = 62,
        STAGE60_1 = 63,
        STAGE60_2 = 64,
        STAGE60_3 = 65,
        STAGE70_1 = 66,
        STAGE70_2 = 67,
        STAGE70_3 = 68,
        STAGE80_1 = 69,
        STAGE80_2 = 70,
        STAGE80_3 = 71,
        /// <summary>
        /// This fourth line of stage 80 pushes every later key up by one. For example, STAGE90_1 is
        /// 73 rather than 72, and each table must hold an extra string at this point to stay
        /// aligned.
        /// </summary>
        STAGE80_4 = 72,
        STAGE90_1 = 73,
        STAGE90_2 = 74,
        STAGE90_3 = 75,
        STAGE100_1 = 76,
        STAGE100_2 = 77,
        STAGE100_3 = 78,
        STAGE110_1 = 79,
        STAGE110_2 = 80,
        STAGE110_3 = 81,
        STAGE120_1 = 82,
        STAGE120_2 = 83,
        STAGE120_3 = 84,
        STAGE130_1 = 85,
        STAGE130_2 = 86,
        STAGE130_3 = 87,
        STAGE140_1 = 88,
        STAGE140_2 = 89,
        STAGE140_3 = 90,
        STAGE150_1 = 91,
        STAGE150_2 = 92,
        STAGE150_3 = 93,
        STAGE160_1 = 94,
        STAGE160_2 = 95,
        STAGE160_3 = 96,
        STAGE170_1 = 97,
        STAGE170_2 = 98,
        STAGE170_3 = 99,
        STAGE180_1 = 100,
        STAGE180_2 = 101,
        STAGE180_3 = 102,
        STAGE190_1 = 103,
        STAGE190_2 = 104,
        STAGE190_3 = 105,
        STAGE200_1 = 106,
        STAGE200_2 = 107,
        STAGE200_3 = 108,
        /// <summary>
        /// STAGE200 runs to six lines and STAGE201 to nine. Together they are the last fifteen
        /// keys, ending at 120.
        /// </summary>
        STAGE200_4 = 109,
        STAGE200_5 = 110,
        STAGE200_6 = 111,
        STAGE201_1 = 112,
        STAGE201_2 = 113,
        STAGE201_3 = 114,
        STAGE201_4 = 115,
        STAGE201_5 = 116,
        STAGE201_6 = 117,
        STAGE201_7 = 118,
        STAGE201_8 = 119,
        /// <summary>
        /// STAGE201_9, value 120, is the highest key. Any table shorter than 121 entries would fail
        /// for it with an index error at lookup.
        /// </summary>
        STAGE201_9 = 120,
    }
    /// <summary>
    /// English text, returned by getStr's default branch, which only the English entry of sl
    /// reaches. Position in this array equals the STR value. Where two literals are joined with +,
    /// they form a single element, so the give-up prompt occupies only index 10 and the saved-floor
    /// prompt only index 11.
    /// </summary>
    static string[] eng = { "English", "한국어", "中国", "Español", "Português", "русский", "日本語", "Français", "Yes", "No"
        , "Do you want to give up?\n" +
                        "You will be restarted from the lobby."
        , "Found a saved floor.\n" +
           "Continue the floor."
        , "Ability", "Kopa", "Hadoken", "Atata", "Cokio", "Health", "Damage", "Agility", "Cool Time", "Range", "Duration", "Level", "STATUS", "NEXT LEVEL", "Do you want to watch an AD and restart this floor.", "Would you like to watch an AD and use fast play?", "Start", "Upgrade", "Player", "Pet", "Exit game?", "Fight Suit",
       "Hey, Old man, why is not it still going on?",
       "Give me more time please...",
       "you still do not understand the rule of power. hehehe",
       "I can't wait no more.",
       "WHAAA-TA",
       "Here is my special attack!",
       ",.. You won.",
       "You are a terrible remnant now, leave this place.",
       "Grandpa... ",
       "My baby, you should never go to the revenge for him. Never ... never ...",
       "At that time, I do not know why Grandpa would not let me ... After that I became a fighter around the world.",
       "A few years later I came to him. To ask why he should have attacked us.",
    "I'll break you!",
                        "I will show you my greatness.",
        "Grandmaster is on the 200th floor.",
       "I am not interested in the weak first boss. go away.",
        "Let's compete with the same novice fighter.",
        "You can not go to the end. It is easy to give up.",
        "No, never give up! Never forgive!",
        "Your courage is great, but this is your limit.",
        "My kick can not forgive injustice.",
        "Hmmm... You are the bad guys in this game scenario.",
        "If so ... my kick can not forgive justice!",
        "I can not fight well because I'm not fast, but I never feel pain and never lose.",
        "Then, I'll beat you madly.",
        "Come on first.",
        "Yap!! My fist separates space and time!",
        "You're crazy...",
        "Come on!",
        "You can not catch me easily. I am very fast.",
        "I will not catch you. See you next time.",
        "Oh ... do not go! I have to fight.",
        "I have been training this skill for 10 years since I was only 10 years old.",
        "Ugh! Are you ... 20 years old? You look old.",
        "I will not forgive you."
    , "Who are you? Master of this floor?",
        "What are you talking about? Are not you the master of this floor?",
        "There is no mercy. I will destroy this martial arts school today!",
        "What is the situation?",
        "bzzz... bzzz... ",
        "Finally, is the age where humans and robots can fight? Come on home appliances!",
        "bzzz... bzzz... ",
        "Come on, I'll crush you with a steel head.",
        "I worry that if you hit me with your head, it smells bad in my body.",
        "Then I'll crush your nose first!",
        "Swish... Swish... This is not the sound of my mouth, but the sound of my uppercut, like lightning.",
        "There is no fist sound effect in this game.",
        "It was ... the sound of my mouth.",
        "Hehe~ I am the most beautiful character in this game.",
        "I never agree.",
        "Why is it such a reaction? Does not me belong to the handsome group?",
        "Watch your head, if you do not get hurt by my attack. Hohoho.",
        "Do not worry about me. I'll smash you.",
        "There is a brave charm like your grandfather.",
        "You are a foolish fighter, revenge is a mother of revenge.",
        "What? This serious character is.",
        "He is waiting for you. Hurry up.",
        "I was in a bath, but I could not wear clothes because of you.",
        "You are wearing a mask ... and making excuses ... I think it's strange.",
        "Not at all!",
        "Go back, you are not enough of your ability from this floor.",
        "It took so much time to get here. I can not give up.",
        "Keep your spirits up!",
        "It has come up high. But in my fist you'll fall.",
        "It's almost over. Get out of my way!",
        "Good luck.",
        "Looks nice, but who are you?",
        "I am at the top of martial arts. No one can beat me.",
        "Let's fight!",
        "You are here to see my dad. You do not deserve it until you break me.",
        "Father?... You are really beautiful. Can I get your phone number?",
        "Focus on the fight!",
        "Ha ha ha You came here as I expected. It's also a good gene.",
        "huh! You will fall on my fist.",
        "You'll know the truth soon. Ha ha ha",
        "Truth? What are you talking about?",
        "All of this is designed to grow your abilities.",
        "Shut up! Tell me why you broke my gym!",
        "You are so strong. (He seems to be able to do the job.)",
        "This is revenge for our gym and grandpa !!!!",
        "Wait! There is something to say",
        "Shut up. Take my mortal attack. Pat!!",
        "Uhm .... I am your father ...",
        "What are you talking about... Is this a prank?",
        "And of course your grandfather is my father. Hahaha",
        "Go back and ask your grandfather. Hahaha",
        "Father? ... We do not look alike, but we are a family? - Continue -"
    };
    /// <summary>
    /// Korean text, in the same STR order. The prompts at 10 and 11 are each built from two
    /// literals joined with +, so each still counts as one element. Entries are packed many to a
    /// source line, so count elements rather than lines when aligning a new entry with its key.
    /// </summary>
    static string[] kor = { "English", "한국어", "中国", "Español", "Português", "русский", "日本語", "Français", "예", "아니오"
        ,   "포기 하시겠습니까?\n" +
            "로비 부터 다시 시작합니다."
        , "저장된 이전 플레이를 찾았습니다.\n"+
            "이어서 시작합니다."

        , "능력", "격파", "장풍권", "아타다", "곡기오", "체력", "공격력", "순발력", "대기시간", "공격범위", "지속시간", "레벨", "능력치", "다음레벨능력치"
        , "광고를 보고 이 층을 다시 시작 하시겠습니까?", "광고를 보고 빠른 속도로 플레이 하시겠습니까?", "시작", "업그레이드", "플레이어"
        , "펫", "종료하시겠습니까?", "도복",
         "영감. 왜 이렇게 말을 안들어! 아직도 안되는거야?", "조금만 더 시간을 다오.", "말귀를 못 알아 듣는군. 낄낄낄",
        "더이상 자비란 없다.", "촤압 촤촤 촤~~~", "이것도 막아 보시지 차압!!", ",.. 졌다.", "이제 형편없는 퇴물이군, 영감 문 닫고 이곳을 떠나슈.",
        "할아버지... ", "얘야 무슨 일이 있어도 그자에게 찾아가면 안된다. 꼭! 부탁한다.", "그때 할아버지가 왜 만류 했는지 모르겠지만... 나는 할아버지를 떠나 전세계를 돌아 다니는 파이터가 되었다.", "몇해가 지나 나는 충분히 강해졌고 오늘 그자를 찾아 왔다.", 
        "기다려라! 나의 원수!", "실력을 보여주마!", "그랜드 마스터께선 200층에 계시지.", "시시한 첫 보스 따위 관심 없다. 꺼져라!", "그런 나약한 실력으로는 어림 없어!", "이제 시작인데 언제 끝까지 갈래? 그냥 포기하면 편해.", "아냐 절대 포기 못해! 절대 용서 못해!", "패기는 높다만 넌 여기까지다.", "촷촷촷 내 발차기는 불의를 용서하지 못한다.", "초급 보스라 잘 모는 모양인데, 이 게임 설정 상 너희가 나쁜놈들이야.", "그..렇다면... 촷촷촷 내 발차기는 정의를 용서하지 못한다.!", "나는 몸이 둔해서 잘 싸우진 못하지만 맷집이 세서 절대 지지 않아", 
        "그래 온몸에 굳은살이 박히도록 때려주마", "먼저 드루와 드루와", "으럇!! 내 주먹은 시공간을 가른다!", "허언증이시네요.", "자 간다! 시공간 오류권?!", "날 쉽게 잡지 못할껄? 난 매우 빠르거든.", "그래 안잡을께. 안녕 잘 있어~", "아... 가지마!!! 싸우고 가야지.", "붕권만 10살때 부터 10년간 훈련 했다. 다른 기술 따윈 다 잔 재주일 뿐이야.", "헉! 너... 20살야? 그 얼굴로?", "크아아 각오해라", "누구냐 넌? 이 층을 지키는 마스터냐?", "무슨 소리냐? 네녀석이 이 층의 마스터 아니냐?", "각오해라 난 오늘 이 도장을 박살 낼 것이다!!", "당췌 무슨 상황인지?", "위잉~ 치킥 윙~ 치킥~ ",
        "오!! 드디어 인간대 로봇의 대결 시대가 온건가? 기다려왔다 가전제품!!", "위잉~ 치킥 윙~ 치킥~ ", "어서 오너라 강철 머리로 뭉개주마.", "오~노~ 맞으면 머릿내가 날 것 같아 걱정이네요.", "그럼 코부터 뭉개주지 이얍!!", "슉슉!! 이것은 입에서 나는 소리가 아니여, 번개와 같은 내 어퍼컷에서 나는 소리지.", "이 게임에 주먹이 나갈때 나는 소리 이펙트 따윈 없어.", ",.. 민망하구만... 자 간다!!", "데헷~ 난 이 게임의 얼굴을 담당하고 있는 캐릭터야", "안본 눈 삽니다.", "왜 그런 반응이야? 그래도 나 정도면 잘생긴 편 아닌가?", "머리 조심해, 내 공격에 다치지 않으려면말야 호호호호", "화끈하게 박살 내주마!", "호호호 용감한 매력이 있네!",
        "넌 우매한 파이터군, 복수는 또 다른 복수를 낳는법!", "뭐지? 이 진지한 캐릭터는?", "그분께서 널 기다리신다. 서둘러라", "아휴 여기까지 못 올줄 알고 목욕 중이었는데, 옷도 못 입고 급하게 나왔네", "가면까지 쓰고... 변명도 하고... 이상한 사람 같아", "아니라니까!", "그만 돌아가라, 지금부터는 네 능력으론 감당이 안된다.", "여기 까지 오는데 투자한 시간이 얼만데 포기 하라고? 어림 없다",
        "인생 실전이다!", "제법 높이 올라 왔군요. 하지만 제 주먹 한방이면 당신은 끝이에요.", "이제 고지가 눈 앞이다. 비켜라!", "건투를 빕니다.", "좀 멋져 보이는데 누구냐 넌!", "나는 권의 극에 달한자. 누구도 나를 이길 수 없다.", "누가 쎈지 붙어 보자!", "우리 아빠를 만나러 왔구나. 나를 꺽기 전 까지 넌 아직 자격이 없어", "아빠?... 아름다우십니다. 전화 번호 좀 받을 수 있을까요?", "싸움에 집중해라!", "하하하 역시 예상 한대로 여기까지 왔구나. 역시 휼륭한 유전자야.", "흥! 네녀석 각오 해라.",
        "어른에게 말 함부로 하는거 아니야 곧 진실을 알게 될꺼니까 하하하", "진실? 무슨 소리야?", "이 모든게 너의 능력을 키우기 위해 연출 된 것이야.", "헛소리 집어 치우고! 우리 도장을 부순 이유를 말해라!", "으윽 정말 강하구나. 엄청나... (이정도면 그 일을 할수 있을 것 같아.)", "우리 도장과 할아버지에 대한 복수다!!!!", "잠깐 할말이 있어!!", "닥쳐라! 어서 그 이유나 밝혀라!!! 촷!!", "으윽.... 내가 니 애비다...", "이게... 무슨 소리야... 이거 몰래 카메라야?", "네 도장의 할아버지는 바로 내 아버지이기도 하지 크크크", "조만간 가족 상봉을 하게 될테니 기다리거라~ 하하하", "아버지라고? ... 저사람은 이상하게 생겼고 나랑 하나도 닮지 않았는데? - Continue -"
    };
    /// <summary>
    /// Chinese text, in STR order. The first eight elements repeat the shared language names, so
    /// index 2 in every table is the same native name for Chinese.
    /// </summary>
    static string[] chi = { "English", "한국어", "中国", "Español", "Português", "русский", "日本語", "Français", "是", "没有"
        , "你想放弃吗？\n 你会从大厅重新开始。"
        , "找到了一个保存的地板。\n 继续地板。"
        , "能力", "Kopha", "Hapunken", "Atata", "Cokio", "健康", "损伤", "敏捷", "酷时间", "范围", "持续时间", "水平", "状态", "下一级"
        , "你想看一个广告，并重新启动这个地板。", "你想看一个广告，并使用快速播放？", "开始", "升级", "玩家", "宠物", "退出游戏?", "扑灭西装",
        "嘿，老人，为什么它还在继续？", "请给我更多时间......", "你还是不明白权力的规则，呵呵", "我不能再等了。", "WHAAA-TA", "这是我的特殊攻击！",  ",.. 你赢了。", "你现在是一个可怕的残余，离开这个地方。", "爷爷...", "我的宝贝，你永远不应该为他报仇，永远......永远......", "那时，我不知道爷爷为什么不让我......之后，我成了全世界的战士。",  "几年后，我来找他，问他为什么应该袭击我们。", "我会打碎你的！",
        "我会告诉你我的伟大。", "大师在200楼。", "我对那个弱小的老板不感兴趣，走开。", "让我们与同样的新手战斗机竞争吧。", "你不能走到最后，放弃很容易。", "不，永不放弃！永不原谅！", "你的勇气是伟大的，但这是你的极限。",  "我的踢不能原谅不公平。", "嗯......你是这场比赛中的坏人。", "如果是这样的话......我的球踢不了正义！", "我不能很好地战斗，因为我不快，但我从不感到痛苦，永不失去。",  "那么，我会疯狂地打败你。", "先来吧。", "Yap !!我的拳头把空间和时间分开！", "你疯了...", "来吧！", "你不能轻易地抓住我，我很快。", "我不会抓住你，下次见。",  "哦......不要走！我必须去战斗。", "我从10岁开始就一直在训练这项技能10年。", "呃，你...... 20岁，你看起来很老。", "我不会原谅你的。", "你是谁？这层楼的主人？", "你在说什么？你不是这个地板的主人吗？",
        "没有怜悯，今天我要毁掉这个武术学校！", "现在是什么状况？", "bzzz ... bzzz ...", "最后，人类和机器人能够战斗的时代是什么？来吧家用电器！", "bzzz ... bzzz ...", "来吧，我用钢头压碎你。", "我担心，如果你用头撞我，它会让我的身体闻起来很糟糕。", "那我先把你的鼻子弄碎！", "嗖...嗖...这不是我嘴里的声音，而是我的勾拳声，就像闪电一样。", "这场比赛没有拳头音效。", "这是...我嘴里的声音。", "嘿嘿〜我是这个游戏中最美的角色。", "我从不同意。", "为什么是这样的反应？我不属于那个英俊的小组吗？", "看你的头，如果你不受我的攻击伤害，Hohoho。", "别担心我，我会粉碎你的。", "你的祖父有一种勇敢的魅力。", "你是一个愚蠢的战士，复仇是复仇之母。", "什么？这个严肃的人物是。", "他在等你，快点。", "我在洗澡，但因为你而不能穿衣服。", "你戴着口罩......并找借口......我觉得很奇怪。",  "一点也不！", "回过头来，你的能力还不够。", "花了很多时间来到这里，我不能放弃。", "让你的精神振作起来！", "它已经升高了，但在我的拳头中，你会掉下来。", "快结束了，走开我的路！", "祝你好运。", "看起来不错，但是你是谁？", "我处于武术的顶峰，没有人能打败我。", "让我们战斗！", "你在这里看到我的爸爸，除非你让我失望，否则你不配得到它。", "父亲？......你真的很漂亮，我能拿到你的电话号码吗？", "专注于战斗！", "哈哈哈你按我的意思来到这里，它也是一个很好的基因。", "哼！你会落在我的拳头上。", "你很快就会知道真相，哈哈哈", "真相？你在说什么？", "所有这些都是为了增加你的能力。", "闭嘴！告诉我为什么你打破了我的健身房！", "你太强大了（他似乎能够完成这项工作）", "这是我们的健身房和爷爷的报复!!!!", "等等，有话要说", "闭嘴，拿我的致命一击，帕特!!", "呃......我是你的父亲......", "你在说什么......这是一台秘密相机吗？", "当然你的祖父是我的父亲，哈哈哈", "回去问问你的祖父哈哈哈", "父亲？......我们看起来不一样，但我们是一个家庭？ - 继续 - "
    };
    /// <summary>
    /// Spanish text, selected when sl[curLangIdx] is SystemLanguage.Spanish, which is index 3. For
    /// example, getStr(STR.YES) at index 3 returns element 8 here.
    /// </summary>
    static string[] spa = { "English", "한국어", "中国", "Español", "Português", "русский", "日本語", "Français", "Sí", "No"
        , "¿Quieres rendirte? \n Te reiniciarán desde el lobby"
        , "Encontré un piso guardado. \n Continúe con el piso."
        , "Capacidad", "Kopha", "Hapunken", "Atata", "Cokio", "Salud", "Dañar", "Agilidad", "Tiempo agradable o tiempo fresco", "Distancia", "Duración", "Nivel", "ESTADO", "SIGUIENTE NIVEL"
        , "¿Quieres ver un anuncio publicitario y reiniciar este piso", "¿Te gustaría ver un anuncio publicitario y usar el juego rápido?", "Comienzo", "Mejorar", "Jugador", "Mascota", "¿Salir del juego?", "Traje de lucha",
       "Oye, viejo, ¿por qué todavía no está pasando?", "Dame más tiempo, por favor ...", "todavía no entiendes la regla del poder, jejeje", "No puedo esperar más", "WHAAA-TA", "¡Aquí está mi ataque especial!",  ",.. Ganaste.", "Eres un remanente terrible ahora, deja este lugar", "Abuelo ...", "Mi bebé, nunca deberías ir a la venganza por él. Nunca ... nunca ...",  "En ese momento, no sé por qué el abuelo no me dejó ... Después de eso me convertí en un luchador en todo el mundo", "Unos años más tarde acudí a él. A preguntar por qué debería habernos atacado", "¡Te romperé!",
        "Te mostraré mi grandeza", "Gran maestro está en el piso 200", "No me interesa el primer jefe débil. Vete", "Vamos a competir con el mismo luchador novato", "No se puede ir al final. Es fácil darse por vencido", "¡No, nunca te rindas! ¡Nunca perdones!", "Tu coraje es genial, pero este es tu límite",  "Mi puntapié no puede perdonar la injusticia", "Hmmm ... Ustedes son los malos en este escenario de juego", "Si es así ... mi patada no puede perdonar la justicia", "No puedo pelear bien porque no soy rápido, pero nunca siento dolor y nunca pierdo",  "Entonces, te voy a golpear locamente", "Vamos primero", "¡Yap! ¡Mi puño separa el espacio y el tiempo!", "Estás loco...", "¡Venga!", "No puedes atraparme fácilmente. Soy muy rápido",  "No te atraparé. Nos vemos la próxima vez", "¡Oh ... no te vayas! Tengo que pelear", "He estado entrenando esta habilidad durante 10 años desde que tenía solo 10 años", "¡Uf! ¿Tienes ... 20 años? Te ves viejo", "No te perdonaré.",  "¿Quién eres tú? ¿Maestro de este piso?", "¿De qué estás hablando? ¿No eres el dueño de este piso?", "No hay piedad. ¡Voy a destruir esta escuela de artes marciales hoy!",  "¿Cual es la situación?", "bzzz ... bzzz ...", "Finalmente, ¿es la edad en la que los humanos y los robots pueden luchar? ¡Vamos electrodomésticos!", "bzzz ... bzzz ...", "Vamos, te aplastaré con una cabeza de acero.",  "Me preocupa que si me golpeas con la cabeza, huele mal en mi cuerpo", "¡Entonces te aplastaré la nariz primero!", "Swish ... Swish ... Este no es el sonido de mi boca, sino el sonido de mi uppercut, como un rayo",  "No hay un efecto de sonido de puño en este juego", "Fue ... el sonido de mi boca", "Hehe ~ soy el personaje más hermoso de este juego", "Nunca estoy de acuerdo",  "¿Por qué es una reacción así? ¿No pertenezco al hermoso grupo?", "Cuida tu cabeza, si no te lastimas por mi ataque. Hohoho",  "No te preocupes por mí. Te aplastaré", "Hay un encanto valiente como tu abuelo", "Eres un luchador tonto, la venganza es una madre de venganza",  "¿Qué? Este personaje serio es", "Él te está esperando. Date prisa", "Estaba en un baño, pero no pude usar ropa por su culpa",  "Estás usando una máscara ... y poniendo excusas ... creo que es extraño", "¡De ningún modo!",  "Vuelve, no eres suficiente de tu capacidad desde este piso", "Tomó mucho tiempo llegar aquí. No puedo darme por vencido",  "¡Manten tus espíritus!", "Ha subido de nivel, pero en mi puño te caerás", "Casi ha terminado. ¡Sal de mi camino!", "Buena suerte.",  "Se ve bien, pero ¿quién eres tú?", "Estoy en la cima de las artes marciales. Nadie puede vencerme", "¡Peleemos!",  "Estás aquí para ver a mi papá. No lo mereces hasta que me rompas", "¿Padre? ... Eres realmente hermoso. ¿Puedo obtener tu número de teléfono?",  "¡Enfócate en la lucha!", "Ja ja ja Viniste aquí como esperaba. También es un buen gen.", "¡eh !, caerás en mi puño",
        "Pronto sabrás la verdad. Ja, ja, ja", "¿Verdad? ¿De qué estás hablando?", "Todo esto está diseñado para hacer crecer tus habilidades",  "¡Cállate! ¡Dime por qué rompiste mi gimnasio!", "Eres tan fuerte. (Parece ser capaz de hacer el trabajo)",  "¡Esto es venganza por nuestro gimnasio y mi abuelo!", "¡Espera! Hay algo que decir", "Cállate. Toma mi ataque mortal. Pat !!",  "Uhm ... soy tu padre ...", "¿De qué estás hablando ... es esta una cámara secreta?", "Y, por supuesto, tu abuelo es mi padre. Jajaja",  "Vuelve y pregúntale a tu abuelo, jajaja", "¿Padre? ... ¿No nos parecemos, pero somos una familia? - Continuar -"
    };
    /// <summary>
    /// Portuguese text, in STR order. The stat labels spread over two source lines still sit at
    /// positions 12 to 25, in the same order as the enum line that declares ABILITY through
    /// NEXTLEVEL.
    /// </summary>
    static string[] por = { "English", "한국어", "中国", "Español", "Português", "русский", "日本語", "Français", "Sim", "Não"
        , "Você quer desistir? \n Você será reiniciado no lobby."
        , "Encontrou um andar salvo. \n Continue o chão."
        , "Habilidade", "Kopha", "Hapunken", "Atata", "Cokio", "Saúde", "Danificar", "Agilidade", "Cool Time", "Alcance", "Duração", "Nível",
        "STATUS", "PRÓXIMO NÍVEL",
"Você quer assistir um anúncio e reiniciar este andar.", "Você gostaria de assistir um anúncio e usar o jogo rápido?", "Começar", "Atualizar", "Jogador", "Animal", "Sair do jogo?", "Traje de luta",
       "Ei, velho, por que ainda não está acontecendo?", "Me dê mais tempo, por favor ...", "você ainda não entende a regra do poder. hehehe", "Eu não posso esperar mais.", "WHAAA-TA", "Aqui está o meu ataque especial!",  ",.. Você ganhou.", "Você é um terrível remanescente agora, deixe este lugar.", "Vovô... ", "Meu amor, você nunca deve se vingar dele. Nunca ... nunca ...", "Naquela época, eu não sei por que vovô não me deixou ... Depois disso eu me tornei um lutador em todo o mundo.", "Alguns anos depois eu fui até ele. Perguntar porque ele deveria ter nos atacado.", "Eu vou te quebrar!",
        "Eu vou te mostrar a minha grandeza.", "Grandmaster está no 200º andar.", "Eu não estou interessado no primeiro chefe fraco. Vá embora.", "Vamos competir com o mesmo lutador novato", "Você não pode ir até o fim. É fácil desistir.", "Não, nunca desista! Nunca perdoe!", "Sua coragem é ótima, mas esse é o seu limite.",  "Meu chute não pode perdoar a injustiça.", "Hmmm ... Vocês são os vilões neste cenário de jogo.", "Se assim for ... meu chute não pode perdoar a justiça!", "Eu não posso lutar bem porque não sou rápido, mas nunca sinto dor e nunca perco.",  "Então, eu vou bater em você loucamente.", "Vamos primeiro.", "Yap !! Meu punho separa espaço e tempo!", "Você é louco...", "Vamos!", "Você não pode me pegar facilmente. Eu sou muito rápido.", "Eu não vou te pegar. Vejo você na próxima vez.", "Oh ... não vá! Eu tenho que lutar.", "Eu tenho treinado essa habilidade há 10 anos desde que eu tinha apenas 10 anos de idade.", "Ugh! Você tem 20 anos? Você parece velho.", "Eu não vou te perdoar.",
       "Quem é você? Mestre deste andar?", "Do que você está falando? Você não é o dono deste andar?", "Não há piedade. Eu vou destruir essa escola de artes marciais hoje!", "Qual é a situação?", "bzzz ... bzzz ...", "Finalmente, é a idade em que humanos e robôs podem lutar? Venham eletrodomésticos!", "bzzz ... bzzz ...", "Vamos, vou esmagá-lo com uma cabeça de aço.", "Eu me preocupo que se você me bater com a cabeça, cheira mal no meu corpo.", "Então eu vou esmagar seu nariz primeiro!", "Swish ... Swish ... Este não é o som da minha boca, mas o som do meu uppercut, como um raio.",  "Não há efeito sonoro de punho neste jogo.", "Foi ... o som da minha boca",  "Hehe ~ eu sou o personagem mais bonito neste jogo.", "Eu nunca concordo.",
        "Por que isso é uma reação? Não me pertence ao grupo bonito?", "Cuidado com a cabeça, se você não se machucar com o meu ataque. Hohoho.", "Não se preocupe comigo. Eu vou te esmagar.", "Há um encanto valente como o seu avô.", "Você é um lutador tolo, a vingança é uma mãe de vingança.",  "O quê? Esse personagem sério é.", "Ele está esperando por você. Depressa.", "Eu estava em uma banheira, mas não pude usar roupas por sua causa",  "Você está usando uma máscara ... e dando desculpas ... acho que é estranho.", "De modo nenhum!", "Volte, você não é suficiente de sua habilidade deste andar.",  "Demorou muito tempo para chegar aqui. Eu não posso desistir.", "Mantenha seu ânimo!", "Ele subiu. Mas no meu punho você cairá.",  "Está quase no fim. Saia do meu caminho!", "Boa sorte.", "Parece legal, mas quem é você?", "Eu estou no topo das artes marciais. Ninguém pode me vencer.",  "Vamos lutar!", "Você está aqui para ver meu pai. Você não merece isso até você me quebrar.", "Pai? ... Você é realmente lindo. Posso pegar o seu número de telefone?",  "Concentre-se na luta!", "Ha ha ha Você veio aqui como eu esperava. É também um bom gene.",  "huh! Você vai cair no meu punho.",
        "Você saberá a verdade em breve. Ha ha ha", "Verdade? Do que você está falando?", "Tudo isso é projetado para aumentar suas habilidades.",  "Cale a boca! Me diga por que você quebrou minha academia!", "Você é tão forte. (Ele parece ser capaz de fazer o trabalho.)",  "Isso é vingança para a nossa academia e vovô !!!!", "Espere! Há algo a dizer", "Cale a boca. Tome meu ataque mortal. Pat !!",  "Uhm .... eu sou seu pai ...", "Do que você está falando ... Essa é uma câmera secreta?", "E é claro que seu avô é meu pai. Hahaha",  "Volte e pergunte ao seu avô. Hahaha", "Pai? ... Nós não nos parecemos, mas somos uma família? - Continue -"
    };

    /// <summary>
    /// Russian text, in STR order. The give-up prompt is the eleventh element, index 10, on the
    /// same source line as the language names, so the source layout does not mark the enum
    /// boundaries.
    /// </summary>
    static string[] rus = { "English", "한국어", "中国", "Español", "Português", "русский", "日本語", "Français", "Да", "Нет", "Вы хотите сдаться? \n Вы будете перезапущены из лобби."
        , "Найден сохраненный пол. \n Продолжайте слово"
, "Способность", "Kopha", "Hapunken", "Atata", "Cokio", "Здоровье", "Наносить ущерб", "Ловкость", "Классное время", "Ассортимент", "Продолжительность", "Уровень", "ПОЛОЖЕНИЕ ДЕЛ", "СЛЕДУЮЩИЙ УРОВЕНЬ",
"Вы хотите посмотреть AD и перезапустить этот этаж", "Хотели бы вы посмотреть AD и использовать быструю игру?", "Начало", "Обновить", "Игрок", "Pet", "Выйти из игры?", "Боевой костюм",
        "Эй, старик, почему все еще не происходит?", "Дайте мне больше времени, пожалуйста ...", "вы все еще не понимаете правила власти. hehehe", "Я больше не могу ждать", "WHAAA-TA", "Вот моя особая атака!", ",.. Ты победил.", "Теперь ты ужасный остаток, покинь это место", "Дедушка ...", "Мой ребенок, ты никогда не должен идти в мести за него. Никогда ... никогда ...",  "В то время я не знаю, почему дедушка не позволил мне ... После этого я стал истребителем по всему миру", "Несколько лет спустя я пришел к нему, чтобы спросить, почему он должен был напасть на нас", "Я сломаю тебя!",  "Я покажу вам мое величие", "Гроссмейстер находится на 200-м этаже", "Меня не интересует слабый первый босс, уходи", "Давайте соревноваться с тем же начинающим бойцом", "Вы не можете дойти до конца, легко сдаться", "Нет, никогда не сдавайся! Никогда не прощай!", "Ваша храбрость велика, но это ваш предел", "Мой удар не может простить несправедливость", "Хммм ... Ты плохие парни в этом игровом сценарии",  "Если так ... мой удар не может простить справедливость!", "Я не могу хорошо сражаться, потому что я не быстр, но я никогда не чувствую боли и никогда не теряю", "Тогда я безумно побешу тебя",  "Подойди первым", "Яп! Мой кулак отделяет пространство и время!", "Ты псих...", "Давай!",  "Ты не можешь меня легко поймать, я очень быстро", "Я не поймаю тебя. Увидимся в следующий раз", "О ... не уходи! Я должен сражаться", "Я тренирую этот навык в течение 10 лет с тех пор, как мне было всего 10 лет", "Ну, ты ... 20 лет? Ты выглядишь старым",  "Я не прощу вас.", "Кто ты? Мастер этого этажа?", "О чем ты говоришь? Ты не мастер этого пола?", "Нет милости, я уничтожу эту школу боевых искусств сегодня!",  "Что за ситуация?", "bzzz ... bzzz ...", "Наконец, это возраст, когда люди и роботы могут сражаться? Приходите на бытовую технику!", "bzzz ... bzzz ...", "Пойдем, я сокрушу тебя стальной головой",  "Я беспокоюсь, что если ты ударишь меня головой, это плохо пахнет в моем теле", "Тогда я сначала сокрушу нос!", "Swish ... Swish ... Это не звук моего рта, а звук моего апперкота, как молния",  "В этой игре нет кулачного звукового эффекта", "Это был ... звук моего рта", "Хе-хе-х, я самый красивый персонаж в этой игре", "Я никогда не согласен",  "Почему это такая реакция? Разве я не принадлежу к красивой группе?", "Наблюдайте за своей головой, если вы не пострадали от моей атаки. Hohoho.",  "Не беспокойся обо мне, я разбиваю тебя", "Храбрый шарм, как твой дедушка", "Ты глупый боец, месть - мать мести",  "Что? Этот серьезный персонаж", "Он ждет тебя. Поторопись", "Я был в ванной, но я не мог носить одежду из-за тебя",  "На тебе маска ... и оправдываешься ... Я думаю, это странно", "Не за что!", "Вернитесь, вам не хватает вашей способности с этого пола",  "Мне потребовалось столько времени, чтобы добраться сюда, я не могу сдаться", "Держи свое настроение!",  "Это поднялось высоко, но в моем кулаке ты упадешь", "Это почти кончилось. Убирайся с моего пути!", "Удачи.",  "Выглядит хорошо, но кто ты?", "Я нахожусь на вершине боевых искусств, меня никто не может победить", "Давай драться!", "Ты здесь, чтобы увидеть моего отца. Ты этого не заслуживаешь, пока не сломаешь меня", "Отец? ... Ты действительно прекрасна. Могу ли я получить ваш номер телефона?", "Сосредоточься на борьбе!", "Ха-ха-ха. Вы пришли сюда, как я и ожидал. Это также хороший ген",  "Да, ты упадешь мне на кулак", "Вы скоро узнаете правду. Ха-ха-ха", "Правда? О чем ты говоришь?",  "Все это предназначено для развития ваших способностей", "Заткнись! Скажи мне, почему ты сломал мой спортзал!", "Вы настолько сильны. (Кажется, он способен справиться с этой задачей.)", "Это месть за наш спортзал и дедушку !!!!", "Подожди, есть что сказать",  "Заткнись, возьми мою смертельную атаку, Пэт!", "Э-э ... я твой отец ...", "О чем ты говоришь ... Это секретная камера?", "И, конечно, твой дед - мой отец. Хахаха",  "Вернитесь назад и спросите своего деда. Хахаха ", "Отец? ... Мы не похожи друг на друга, но мы семья? - Продолжайте ..."
    };
    /// <summary>
    /// Japanese text, in STR order. A dangling comma and blank lines sit between the FIGHTSUIT
    /// entry and the first dialogue line. They add no element, so the dialogue still starts at
    /// index 34.
    /// </summary>
    static string[] jpn = { "English", "한국어", "中国", "Español", "Português", "русский", "日本語", "Français", "はい", "いいえ", "あなたはあきらめたいですか？\n あなたはロビーから再開されます。"
        , "保存されたフロアを見つけました。\n フロアを続行します。"
        , "能力", "Kopa", "Hadoken", "Atata", "Cokio", "健康", "損傷", "敏捷性", "クールタイム", "範囲", "期間", "レベル", "状態", "次のレベル",  "あなたは広告を見て、このフロアを再開しますか？", "ADを見て、速いプレーをしたいですか？", "開始", "アップグレード", "プレーヤー", "ペット", "ゲームを終了?", "道衣"
        , 

        "ねえ、おじいちゃん、どうしてそれはまだ起こっていないの？", "私にもっと時間をください...", "あなたはまだ権力のルールを理解していない。", "私はもう待てない。", "WHAAA-TA", "私の特別な攻撃はここにあります！", ",..あなたは勝った。",  "あなたは今、恐ろしい残党です、この場所を離れてください。", "おじいちゃん... ", "私の赤ん坊、あなたは決して彼のための復讐に行くべきではありません。決して...決して...", "その時、私はおじいちゃんが私を許さない理由を知らない...それから私は世界中の戦闘員になった。", "数年後、私は彼にやってきた。なぜ彼が私たちを攻撃すべきだったのか聞いてみよう。", "私はあなたを壊すよ！",
        "私はあなたに私の偉大さを見せます", "グランドマスターは200階にいる", "私は弱い第一の上司に興味がありません。遠ざかります。", "同じ初心者の戦闘機と競争しましょう", "あなたは最後まで行くことはできません。あきらめるのは簡単です。", "いいえ、決してあきらめないでください！決して許してはいけません！", "あなたの勇気は素晴らしいですが、これはあなたの限界です。",  "私のキックは不公平を許すことはできない", "うーん...あなたはこのゲームのシナリオで悪い男だよ", "もしそうなら...私の蹴りは正義を許すことはできない！", "私は速くないのでうまく戦えませんが、痛みを感じることはなく、決して負けることはありません",  "それから、私はあなたを狂って打ち負かすだろう", "最初に来てください", "ヤップ!!私の拳はスペースと時間を分ける！", "あなたは狂っている...", "いい加減にして！", "あなたは簡単に私を捕まえることはできません。私はとても速いです",  "私はあなたをつかまえません。次回お会いしましょう", "ああ...行かないで！私は戦わなければならない", "私はわずか10歳だったので、このスキルを10年間トレーニングしてきました。", "ああ、20歳ですか？あなたは老いていますか？", "私はあなたを許しません",  "あなたは誰ですか？この階のマスター？", "何を言っているの？あなたはこの階の主人じゃない？", "慈悲はない、私はこの武道の学校を今日破壊するだろう！",  "どのような状況ですか？", "bzzz ... bzzz ...", "最後に、人間とロボットが戦うことができる時代はありますか？家電製品に来てください！", "bzzz ... bzzz ...",  "さあ、スチールの頭で砕いてやるよ", "私はあなたの頭で私に当たった場合、それは私の体の中で悪臭が心配です。", "それから私はあなたの鼻を最初に粉砕します！", "スワッシュ...スワッシュ...これは私の口の音ではなく、稲妻のような私のアッパーカットの音です", "この試合には拳の効果がありません。",  "それは...私の口の音だった...", "Hehe〜私はこのゲームで最も美しいキャラクターです", "私は同意しない", "それはなぜそんな反応ですか？私はハンサムなグループに属しませんか？",  "あなたが私の攻撃によって傷つかないなら、あなたの頭を見てください。ホホホ", "私を心配しないでください、私はあなたを粉砕します。", "あなたの祖父のような勇敢な魅力があります。", "あなたは愚かな戦闘機です、復讐は復讐の母です。", "何？この深刻な性格は。",
        "彼はあなたを待っています。急いでください", "私は風呂に入っていましたが、私はあなたのために服を着ることができませんでした。", "あなたはマスクを着ていて、言い訳をする...私はそれが奇妙だと思う", "どういたしまして！", "戻って、あなたはこのフロアからあなたの能力が足りません", "ここに来るのに時間がかかった。私はあきらめない", "あなたの精神を守ってください！", "それは高くなってきましたが、私の拳ではあなたは落ちます", "それはほぼ終わった。私の道から出て行け！", "がんばろう。", "うまく見えますが、あなたは誰ですか？", "私は武道の最上部にいる。だれも私を打つことはできない", "戦いましょう！", "あなたは私のお父さんを見るためにここにいます。あなたが私を壊すまであなたはそれに値するものではありません。", "お父さん...あなたは本当に美しいです。あなたの電話番号を教えてもらえますか？", "戦いに集中！", "ハッハッハ、私が期待していた通りにここに来ました。それはいい遺伝子でもあります。",  "ハァッ！あなたは私の拳に落ちるだろう",  "あなたは真実をすぐに知るよ、ハッハッハ", "真実、何を言ってるの？",  "これはあなたの能力を伸ばすために設計されています。", "シャットダウン！なぜ私のジムを壊したのか教えて！",  "あなたはとても強いです（彼は仕事をすることができるようです）",  "これは私たちのジムとおじいちゃんのための復讐です!!!!", "待って！何か言いたいことがある",  "黙れ、私の死の襲撃を取る、パット!!", "ええ、私はあなたの父です...",  "あなたは何を話しています...これは秘密のカメラですか？",  "もちろん、あなたの祖父は私の父です。ハハハ", "帰って祖父に尋ねなさい。ハハハ",  "お父さん？...私たちは同じように見えませんが、私たちは家族ですか？ -持続する-"
    };
    /// <summary>
    /// French text, the last table, matching sl index 7. As in the others, the position of each
    /// string equals its STR value.
    /// </summary>
    static string[] fra = { "English", "한국어", "中国", "Español", "Português", "русский", "日本語", "Français", "Oui", "Non", "Voulez-vous abandonner? \n Vous allez redémarrer depuis le lobby."
        , "J'ai trouvé un étage sauvegardé. \n Continuez le plancher."
        , "Aptitude", "Kopha", "Hapunken", "Atata", "Cokio", "Santé", "Dommage", "Agilité", "Bon temps", "Gamme", "Durée", "Niveau", "STATUT", "NIVEAU SUIVANT",
        "Voulez-vous regarder un AD et redémarrer cet étage.", "Voulez-vous regarder une ANNONCE et utiliser le jeu rapide?", "Début", "Améliorer", "Joueur", "Animal de compagnie", "Quitter le jeu?", "Fight Suit",
        "Hé, Vieil homme, pourquoi ça ne continue pas?", "Donnez-moi plus de temps s'il vous plaît ...", "vous ne comprenez toujours pas la règle du pouvoir hehehe", "Je ne peux plus attendre.", "WHAAA-TA", "Voici mon attaque spéciale!", ",.. Tu as gagné.", "Vous êtes un reste terrible maintenant, quittez cet endroit.", "Grand-père ...", "Mon bébé, tu ne devrais jamais aller à la vengeance pour lui ... Jamais ... jamais ...", "A cette époque, je ne sais pas pourquoi Papy ne me laisserait pas ... Après cela, je suis devenu un combattant dans le monde entier.", "Quelques années plus tard, je suis venu à lui pour lui demander pourquoi il aurait dû nous attaquer.", "Je vais vous casser!",
        "Je vais vous montrer ma grandeur.", "Le Grand Maître est au 200ème étage.", "Je ne suis pas intéressé par le premier boss faible, partez.", "Concurrons avec le même combattant novice.", "Vous ne pouvez pas aller jusqu'au bout, c'est facile d'abandonner.", "Non, n'abandonne jamais, ne pardonne jamais!", "Votre courage est grand, mais c'est votre limite.", "Mon coup de pied ne peut pas pardonner l'injustice.", "Hmmm ... Vous êtes les méchants dans ce scénario de jeu.", "Si oui ... mon coup de pied ne peut pas pardonner la justice!", "Je ne peux pas bien me battre parce que je ne suis pas rapide, mais je ne ressens jamais de douleur et je ne perds jamais.", "Alors, je vais te battre follement.", "Viens d'abord.", "Yap !! Mon poing sépare l'espace et le temps!", "Tu es fou...", "Allons!", "Vous ne pouvez pas m'attraper facilement, je suis très rapide.", "Je ne t'attraperai pas, à la prochaine fois.", "Oh ... ne pars pas, je dois me battre.", "Je m'entraîne cette compétence depuis 10 ans depuis l'âge de 10 ans.", "Ugh, tu as ... 20 ans, tu as l'air vieux.", "Je ne te pardonnerai pas.",
        "Qui êtes-vous? Maître de cet étage?", "De quoi parlez-vous? N'êtes-vous pas le maître de cet étage?", "Il n'y a pas de pitié, je vais détruire cette école d'arts martiaux aujourd'hui!", "Quelle est la situation?", "bzzz ... bzzz ...", "Enfin, est l'âge où les humains et les robots peuvent se battre? Venez sur les appareils ménagers!", "bzzz ... bzzz ...", "Allez, je vais vous écraser avec une tête en acier.", "Je m'inquiète que si tu me frappes avec la tête, ça sent mauvais dans mon corps.", "Alors je t'écraserai le nez en premier!", "Swish ... Swish ... Ce n'est pas le son de ma bouche, mais le son de mon uppercut, comme la foudre.", "Il n'y a pas de premier effet sonore dans ce jeu.", "C'était ... le son de ma bouche.", "Hehe ~ Je suis le plus beau personnage de ce jeu.", "Je ne suis jamais d'accord",
        "Pourquoi est-ce une telle réaction, est-ce que je n'appartiens pas au beau groupe?", "Surveille ta tête, si tu ne te fais pas blesser par mon attaque, Hohoho.", "Ne t'inquiète pas pour moi, je te briserai.", "Il y a un charme courageux comme ton grand-père.", "Vous êtes un combattant stupide, la vengeance est une mère de vengeance.", "Quoi? Ce personnage sérieux est.", "Il t'attend, dépêche-toi", "J'étais dans un bain, mais je ne pouvais pas porter de vêtements à cause de vous.", "Tu portes un masque ... et tu fais des excuses ... Je pense que c'est étrange.", "Pas du tout!", "Revenez, vous n'êtes pas assez de votre capacité de cet étage.", "Il a fallu tellement de temps pour arriver ici, je ne peux pas abandonner.", "Gardez vos esprits!", "Il est monté haut mais dans mon poing tu tomberas.", "C'est presque fini, sors de mon chemin!", "Bonne chance.", "Ça a l'air sympa, mais qui es-tu?", "Je suis au sommet des arts martiaux, personne ne peut me battre.", "Combattez!", "Vous êtes ici pour voir mon père, vous ne le méritez pas jusqu'à ce que vous me brisiez.", "Père? ... Vous êtes vraiment belle, puis-je avoir votre numéro de téléphone?", "Focus sur le combat!", "Ha ha ha Tu es venu ici comme je m'y attendais, c'est aussi un bon gène.", "Hum, tu tomberas sur mon poing.",
        "Vous connaîtrez la vérité bientôt, Ha ha ha", "Vérité, de quoi parlez-vous?", "Tout cela est conçu pour développer vos capacités.", "Tais-toi, dis-moi pourquoi tu as cassé ma gym!", "Vous êtes si fort. (Il semble être capable de faire le travail.)", "C'est une revanche pour notre gymnase et grand-père !!!!", "Attends, il y a quelque chose à dire", "Tais-toi, prends mon attaque mortelle, Pat !!", "Uhm .... Je suis ton père ...", "De quoi parlez-vous ... Est-ce un appareil photo secret?", "Et bien sûr, ton grand-père est mon père, Hahaha", "Retourne et demande à ton grand-père Hahaha", "Père? ... On ne se ressemble pas, mais on est une famille? - Continue - "
    };


    /// <summary>
    /// Returns the text for a key in the current language. The key's number is used as an array
    /// position, and the current language chooses the array. An unset index of -1 is resolved
    /// first, from saved options or else English, and the result is stored so later calls skip that
    /// lookup.
    /// </summary>
    public static string getStr(STR idx)
    {
        // The enum's underlying number is the shared position in all eight tables. For example,
        // STR.START becomes 28.
        int i = (int)idx;
        // Because curLangIdx is private and starts at 0, it is -1 only after setCurLangIdx(-1). In
        // that case the saved language option on DfUserData.Instance is copied in, so it stays in
        // effect for later calls as well.
        if (curLangIdx == -1)
        {
            curLangIdx = DfUserData.Instance.OptionLanguage;
        }
        // If the saved option is also -1, English at index 0 is used. A saved value other than -1
        // must already be a valid position in sl, because it is used without a range check.
        if(curLangIdx == -1)
        {
            curLangIdx = 0; // default language
        }
        // Dispatches on the language at the current position rather than on the number itself, so
        // each case names the table it returns. Worked example: curLangIdx 6 gives
        // SystemLanguage.Japanese, and getStr(STR.NO) returns jpn[9].
        switch (sl[curLangIdx])
        {
            case SystemLanguage.Korean:
                return kor[i];
            case SystemLanguage.Chinese:
                return chi[i];
            case SystemLanguage.Spanish:
                return spa[i];
            case SystemLanguage.Portuguese:
                return por[i];
            case SystemLanguage.Russian:
                return rus[i];
            case SystemLanguage.Japanese:
                return jpn[i];
            case SystemLanguage.French:
                return fra[i];
            // English has no case of its own and lands here. Every other language in sl has an
            // explicit case, so this branch serves English only.
            default:
                return eng[i];
        }
    }
}
