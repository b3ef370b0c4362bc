/*
 * Holds the game's Korean interface text as public static string arrays, one per screen or
 * feature: power-ups, tutorial prompts, hints, map labels, gallery entries, cinematic dialogue,
 * quest types, credits and menu labels. Nothing here reads or indexes the arrays, so an entry's
 * meaning comes only from its position. Several arrays run in parallel with a partner of equal
 * length, where index n of one belongs with index n of the other. Text is laid out with embedded
 * "\n" breaks, and short entries are often padded with trailing breaks to fill the same number of
 * lines as their neighbours.
 */
using UnityEngine;

/// <summary>
/// Only static fields live here, with no methods and no instance state, so creating an instance
/// gives access to nothing extra. Every field is public, static and not readonly. Any code can
/// therefore replace a whole array or overwrite a single element at runtime, and every later reader
/// sees that change. This holds until the domain reloads, because the initializers run only once
/// for the type.
/// </summary>
public class StringsKO {
    /// <summary>
    /// Has 29 entries. Its trailing tags follow the same order as powerupName, so the same index in
    /// both arrays names and describes one power-up. Index 0, tagged NA, is a prompt to tap a
    /// power-up to see its description rather than a real description. Identical text appears more
    /// than once: index 7 and index 28 read the same, and so do index 18 and index 26. A lookup by
    /// text would therefore not pick out a single power-up. Each entry is two lines joined by one
    /// "\n".
    /// </summary>
    public static string[] powerupDescriptions =
    {"파워업을 탭하면\n설명을 볼 수 있습니다.", //NA
        "발구르기로\n뭐든 부술 수 있습니다." , //LootSpike
        "파워 펀치를\n더욱 빨리 돌리십시오!" , //Pugil
        "보물 미터를\n더욱 빨리 채우십시오!" , //TreasureSnout
        "충전된 펀치는\n더욱 더 강합니다!" , //MaxGauntlet
        "전리품을\n끌어당깁니다!" ,//TreasureVac
        "퀘스트가 끝날 때마다\n체력을 회복시켜 줍니다!" ,//WishEye
        "체력에 하트 하나를\n추가해 줍니다!" , //ShoulderPad
        "체력에 하트 하나를\n덧붙여 줍니다!" , //Sweater
        "부스트 패드를 사용하면\n더 멀리 더 빠르게 움직입니다!" , //SpeedStick
         "한 퀘스트 동안 모든 괴물을\n닭으로 둔갑시킵니다."  , //ChikenSpray
        "친구들의 공격이\n더욱 강해집니다!", //CoolAssShades
        "다음 목적지로 즉시\n이동합니다!", //BoostJuice
        "다음 보스와의 싸움이\n쉬워집니다.", //MuteDust
        "잃어버린 체력을 모두 회복합니다!\n", //TypeOfWord
        "한 퀘스트 동안 \n모든 펀치가 완전 충전됩니다!", //PowerJuice
        "플람보의 방패가 당신을\n다음 공격에서 보호합니다!" , //FireShield
        "무작위로 친구를\n얻습니다!" , //SlimePhone
        "제이크가 더욱 자주\n나타납니다!", //BigHug
        "다음 퀘스트에서 얻는 조각 수가\n두 배가 됩니다!", //SplitSlicer
        "갤러리의 페이지 하나를\n잠금 해제합니다!" , //GalleryPage
        "다음 보물은 3가지의 파워업을\n모두 제공합니다!" ,//SailorSuper
        "무작위로 병기를\n얻습니다." ,//WeaponHead
        "가끔씩 발구르기가\n충격파를 일으킵니다!", //MetalLoot
        "매력적인 수집품들!\n",//Trading cards
        "피해를 입더라도\n무기를 손에서 놓치지 않습니다.", //SuperGlue
        "제이크가 더욱 자주\n나타납니다!" , //FancyCheese
         "때릴 수 있는 괴물들이\n더 자주 나타납니다." , //ExtraBreasts
        "체력에 하트 하나를\n추가해 줍니다!"   //Heart Harness
       };

    /// <summary>
    /// Has 29 entries, in step with powerupDescriptions by index. Each name is split by "\n" into a
    /// first word shown above a second. Index 0 ("N/A\n") and index 17 ("전화\n") end with the break
    /// and nothing after it, so they still produce two lines, the second one empty. This keeps them
    /// the same height as the other two-line names.
    /// </summary>
    public static string[] powerupName =
    {"N/A\n", //NA
        "가시\n전리품",//LootSpike
        "힘\n팔찌",//Pugil
        "금\n코",//TreasureSnout
        "최대\n장갑",//MaxGauntlet
        "보물\n진공",//TreasureVac
        "소망\n눈",//WishEye
        "어깨\n패드",//ShoulderPad
        "분홍\n스웨터",//Sweater
        "속도\n막대기", //SpeedStick
        "닭\n스프레이", //ChikenSpray
        "멋진 남자\n그림자",//CoolAssShades
        "부스트\n주스",//BoostJuice
        "벙어리\n먼지",//MuteDust
        "종류\n단어",//TypeOfWord
        "힘\n주스",//PowerJuice
        "불꽃\n방패",//FireShield
        "전화\n",//SlimePhone
        "우정\n팔찌",//BigHug
        "시간 조각\n스플라이서",//SplitSlicer
        "갤러리\n페이지",//GalleryPage
        "잡기\n가방",//SailorSuper
        "병기\n머리",//WeaponHead
        "금속\n전리품", //MetalLoot
        "통계\n밀착",//TradingCards
        "수퍼\n접착제",//SuperGlue
        "깰 수 없는\n결합",//FancyCheese
        "냄새\n치즈",//ExtraBreasts
        "팔꿈치\n패드"//Heart Harness
    };

    /// <summary>
    /// Has ten entries. The numbers in the trailing comments are not positions, because two
    /// unnumbered entries sit among them. For example, the entry marked 8, about holding to do a
    /// super punch, is at index 9. The pairs at indices 1/2, 3/4 and 5/6 give the same lesson in
    /// two wordings: one for tilt or screen-side taps, one for on-screen arrow, jump and punch
    /// buttons. Some entries end with "\n" to pad out to four lines.
    /// </summary>
    public static string[] tutorialText =
    {"친구! 어서 일어나!\n오늘도 변함없이\n아침 훈련할 시간이라고.\n시작하자고!",  //1
        "피하기 연습!\n얼굴에 맞지 않게 주의해.\n양옆으로 기울이면\n장애물을 피할 수 있어.", //2 //Tilt to dodge when obstacles are slamming down
        "피하기 연습! \n얼굴에 맞지 않게 주의해.\n화살표 버튼을 사용해\n장애물을 피할 수 있어.", //3 //Tap the left or right arrows to dodge a moving obstacle
        "장애물 뛰어넘기!\n스크린 왼쪽을 탭하면\n저놈들을 공중에 뜨게\n할 수 있어.", //4 //Tap the left side of the screen to jump and flatten a low obstacle
        "장애물 뛰어넘기!\n점프 버튼을 탭하면\n저놈들을 공중에 띄울 수 있어.\n",// Tap the jump button to jump and flatten a low obstacle
        "때려라!\n스크린의 오른쪽을\n탭하면 주먹을\n날릴 수 있어!", //5 //Tap the right side of the screen to punch
        "주먹 휘두르기!\n펀치 버튼을 누르면\n주먹을 날릴 수 있어!\n",// Tap the punch button to punch
        "좋아. 이 정도면 충분하겠군.\n모두 준비는 \n다 된 것 같네.\n", //6
        "자, 워밍업은 이쯤 하고.\n저 앞에 있는 것은 \n꽤나 사악해 보여. 물리쳐야만 하지!\n",  //7
        "이제 공격할 차례야!\n탭한 채로 계속 있으면\n수퍼 펀치를 사용할 수\n있다고!"  //8 //You can do a super-punch by holding down the 
    };

     /// <summary>
     /// Has nine entries, one fewer than tutorialText, so an index that is valid for the long text
     /// is not always valid here. Index 8 is the last entry and asks the player to hold punch to
     /// charge it. Like the long text, neighbouring entries come in tilt/tap and button variants of
     /// the same instruction. Index 0 is tilt to dodge and index 1 is the arrow buttons to dodge.
     /// </summary>
     public static string[] shortTutorialText =
     {"기울여서\n장애물을 피해.\n",
         "화살표 버튼을\n눌러 장애물을\n피해.",
        "왼쪽을 탭하면\n장애물을 뛰어넘을\n수 있어.",
         "점프 버튼을\n탭하면 \n뛰어오를 수 있어.",
        "오른쪽을\n누르면\n주먹이 나가.",
         "펀치 버튼을\n눌러봐!\n",
        "내 얼굴을\n탭해 봐!\n",
         "완전히\n부숴버려!\n",
        "펀치를 길게 누르고\n있으면 힘을\n충전할 수 있어."

     };

    /// <summary>
    /// Has 24 entries and is parallel to randomHintShort. For example, index 10, the hint about
    /// punching back the chickens a boss throws, pairs with the short title "겁쟁이" at index 10.
    /// Entries with fewer words are padded with trailing "\n". Index 0 has two lines of text
    /// followed by two empty ones, which gives it the same four lines as the full entries around
    /// it.
    /// </summary>
    public static string[] randomHints =
    {"이봐 핀! 이거 정말\n유용한 힌트인데. 그렇지?\n\n", //helpful
        "잊지 마세요! 하루에 24시간 이상\n플레이해서는 안 됩니다!\n몸에 해롭습니다!\n",
        "펀치 버튼을 계속 누르고 있으면\n파워 펀치를 날릴 수 있어!\n저놈들에게 파워 펀치를 먹이자!\n", //puncheholdsphrase
        "이봐! 이 게임보다\n좋은 게임 알고 있어?\n음, 그런 게임이\n설마 있으려고.",
        "어떤 특수 공격을\n좋아해?\n나는 샌드위치!\n", //FavoriteFunctions
        "아 이런, 정말 좋은 힌트가 \n있었는데 그만 \n잊어버렸어.\n",
        "다양한 파워업을 시도해 보고\n가장 잘 맞는 것을 찾으라고!\n나는 샌드위치를\n장비하고 싶어.", //powerups
        "나쁜 놈들을 실컷 두들겨 줘.\n그리고 죽지 마!\n\n",
        "힌트를 얻기란 늘\n쉬운 게 아니지!\n나한테도 힌트를\n알려주지 그래?", //You don't get hints
        "물구나무를 서서\n이 게임을 플레이하면 뭔가\n특별한 일이 생길 거야!\n아니면 말고...",
        "어떤 보스는 닭을 던져.\n그 닭들을 때려서\n되돌려주라구. 그리고 나서\n보스를 실컷 두들겨 줘!",
        "목이 마르면\n시원한 물을 마시라고!\n뼈에 좋아.\n",
        "공중에서 점프 버튼을 누르면\n매우 빠른 발구르기를 할 수 있어!\n\n", //cuttingtool
        "갤러리를 살펴보면 진열된\n아이템, 장비, 병기들을\n볼 수 있어.\n", //you can unlock cards
        "하트가 하나밖에 남지\n않았을 때 특수 공격을 사용하면\n뭔가 특별한 것을\n할 수 있어!",
        "내 힌트를 꼭 읽고 가!\n잘 읽어보면\n좋은 힌트가 있다고!\n", //READ YOUR HINTS
        "모든 것이 보물로\n가득한 것 같습니다!\n주먹으로 때려 전리품을 얻자고요!\n",
        "퀘스트를 완료하면\n보물 미터가 채워지고\n파워업도 획득합니다!\n", //hit it, look at your meter
        "진행에 어려움이 있다면\n연습이라도 좀 하고\n오세요!\n", //practice
        "가끔씩 온 세상이\n다 적으로 보일 때도 있는 거\n압니다. 원래 다\n그러하니까요.",
        "핀, 제일 좋아하는\n수집품이 뭐지?\n나는 샌드위치!\n", //fave trading
        "더 어려운 걸 시도할수록\n더 많은 보상을 얻습니다!\n\n",
        "졌을 때 멋진 장비를\n모두 잃은 것 같군요.\n매 순간을 소중히 해야 함을\n잊지 마세요.",
        "모든 악당에게는\n약점이 있습니다.\n충분히 연습하면\n약점을 공략할 수 있습니다."  //hitit
      };

    /// <summary>
    /// Has 24 single-line titles, one for each entry of randomHints at the same index. Index 11,
    /// "차가운 물", goes with the drink-cold-water hint. Index 23, "약점", goes with the last hint, about
    /// every villain having a weak point. None of the titles contains a line break.
    /// </summary>
    public static string[] randomHintShort =
     {"유용한",
         "24시간",
        "파워 펀치",
         "더 좋은",
        "최강의 공격",
         "좋은 힌트",
        "파워 업",
         "죽지 마!",
        "말해줘",
         "뒤집힘",
         "겁쟁이",
        "차가운 물",
        "발구르기",
        "갤러리",
        "하나의 마음",
         "힌트 읽기",
        "보물이 가득",
         "잔량계",
        "연습하세요!",
        "전 세계",
         "수집품",
        "열심히 하십시오.",
         "잃어버린 장비",
        "약점"
      };

     /// <summary>
     /// Has 22 entries and is parallel to contextualHintShort, including the seven string.Empty
     /// entries at indices 9 through 15. The trailing comments describe the game situation each
     /// hint responds to, such as taking no damage in a level at index 16 or dying in a boss fight
     /// at index 17. Those situations are decided elsewhere and only reach this array as indices.
     /// Entry 0 is the only one with a number tag (00).
     /// </summary>
     public static string[] contexualHints =
     {"무기를 손에 넣으면\n거의 모든 것을 다\n부술 수 있습니다!\n", //00
        "주먹 쓰는 선인장은\n피해갈 수 없어.\n\n",
        "이봐. 나를 반드시\n특수 공격으로 써 달라구!\n분명 쓸모가 있을 거야! 장담하지.\n", //cutting stuff down
        "이봐. 저 덩치들을\n물리치려면 펀치를\n모아야 해!\n", //beatit is near the hole
        "이 보스는 꽤나 거칠군!\n이 연습 버튼을 탭하면\n그에게 바로 도전할\n수 있어!", //go practice bosses
        "기운 내, 친구!\n다음 번에는 더 잘할 거라고\n난 믿어.\n", //set number of quests cleared
        "이번 게임에서는\n정말 잘 했군! 혹시 꼼수라도\n쓰고 있는 건가?\n", //set number of ??? after game
        "친구를 데리고 있을 때는\n장애물을 피해야 합니다.\n손에 뭔가가 가득차 있으면\n때리기 어렵습니다.",
        "이미 클리어한 구역에서\n리플레이를 해보십시오.\n새로운 쓰레기들을 볼 수 있습니다.\n",
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        "휴. 정말 힘들었어.\n잘했어, 친구.\n\n", //You didn't take any damage in a level!
        "이 전투에서 상당한\n피해를 입었군!\n네 얼굴이 이보다 더 멋져 보인\n적은 없었는데.", //You died during a boss battle!
        "아침이면 그런 감정을\n느끼게 될 거야... 아침이 온다면\n말이지만. 시간의 소용돌이가\n어떻게 움직이는지는 나도 잘 몰라.", //livedfastdiedyoung hint
        "세상에 정말로 상황에 \n가장 적합한 움직임이군\n나 몰래 훈련이라도\n했었나?", //beatboss without taking damge
        "그놈에게 누가 진정으로\n강한지 보여줬어.\n\n", //stronger than the boss
        "그놈한테 화끈하게\n한 방 먹였군!\n\n" //weaker than the boss
        };
     /// <summary>
     /// Has 22 entries and lines up index for index with contexualHints, whose name is spelled
     /// differently. Indices 9 through 15 are string.Empty in both arrays, so an index in that
     /// range yields empty text from each. Example: index 16, "거친 상대", titles the
     /// no-damage-in-a-level hint, and index 21, "느낌", titles the weaker-than-the-boss line.
     /// </summary>
     public static string[] contextualHintShort =
     {"파열",
         "선인장",
        "동료 공격",
         "감아올려!",
        "실행 버튼",
         "기운 내!",
        "속이기",
         "물건 피하기",
        "리플레이",
         string.Empty,
         string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        "거친 상대",
         "전투 피해",
        "아침의 고통",
        "나비같이 날아",
         "농락함",
        "느낌"
      };


        


    //================MAP MENU==================
    public static string[] mapMenu =
    {"관문",
        "보통",
        "어려움",
        "매우 어려움",
        "지독히 어려움",
        "보너스",
        "인트로",
        "퀘스트!",
        "제공",
        "최고",
        "별점",
        "보스"
        
      };
    /// <summary>
    /// Has 22 entries. Each trailing number is the index plus one, so the entry marked 7 (extra) is
    /// at index 6. Tags mark some entries as extra or bonus, and those flags exist only in the
    /// comments; nothing in the array itself separates them from the rest. Most entries span four
    /// lines, and shorter ones are padded with a trailing "\n".
    /// </summary>
    public static string[] mapDescriptions =
    {"인트로 리플레이\n어제뿐이었던\n것처럼.\n", //1
        "이 관문에는 아마도\n놀랍고 \n또 위험한 것이\n아주 많이 있을 거야.", //2
        "너 이 바보를\n알고 있어?\n뭔가 내력이\n있는 것 같군.", //3
        "새로운 영역!\n새로운 위험!\n게다가 정말로\n무섭기까지!", //4
        "이\n검볼 수호자가\n우리의 선행을 알아주기를\n바라 보자고.", //5
        "이 관문에서는\n정말 지독한 냄새가 나는군.\n이봐! 언제 끝나는지\n말해 줘.", //6
        "이 관문의\n반대편에는\n매우 가슴 떨리게 하는\n힘이 느껴지는군.", //7 (extra)
        "아침에 맡는\n사탕 냄새는\n정말 좋지.\n", //8 (bonus)
        "이 야수는 어딘가\n정상이 아닌\n것처럼 보이는군.\n", //9 (bonus)
         "전리품을 챙겨\n제이크. 이건 \n갈수록 더러워지는군!\n", //10 (bonus)
        "지난 번 이후\n우리 친구들은\n몇 가지 새로운 수를\n배운 모양이야.", //11 (bonus)
        "이런! 이건 장담을\n못 하겠네.\n매우 역겨워 보이는군.\n", //12 (bonus)
        "이 수호자는 우리를\n만난 게 즐겁지\n않은 모양이군.\n친구!", //13 (bonus)
        "이걸 보니 참\n기분이 \n나빠지는군.\n",//14 (bonus)
        "이 검볼\n수호자는\n뭔가 제정신이\n아닌 느낌이군.",//15 (bonus)
        "이 관문들은\n제대로 된 것이 없어.\n하지만 이건\n정말 안 되겠군!",//16
        "야수를 \n물리치겠어!\n파티 댄스 스타일!\n",//17
        "어... 이건\n그만큼 안 좋아 보이진\n않는데 솔직히 말하면\n괜찮아 보여... 기다려 봐.",//18
        "우리를\n녹색 슬라임으로\n덮어버리려는\n놈이 있는 것 같군!",//19
        "알고 있는 모든\n전투 지식을 \n시험할 시간이다!\n",//20
        "이 거친 곳에서\n살아 남으려면\n주먹 몇 번 날려서는\n안 되지!",//21 (extra)
        "조심해, 핀!\n이 관문은\n들어갈 때는 마음대로지만\n나올 때는 아니라고." //22 (extra)
    };
    /// <summary>
    /// Has 21 entries, and the trailing numbers stay equal to the index plus one. The unnumbered
    /// string.Empty entries fall at index 7 and at indices 13, 14 and 15, so those positions
    /// produce no text. The numbered lines around them still keep their places; for example, the
    /// line marked 17 is at index 16. Entries are padded with "\n" to four lines.
    /// </summary>
    public static string[] mapDialog =
    {"어때?\n\n\n", //1
        "뭐? 네가 말한 대로\n때렸다고!\n\n",//2
        "그래 이건 우리를\n뭔가 크고 불길한\n관문으로 몰아넣었어.\n",//3
        "이봐, 친구! 뭔가 딱하고 소리가 났는데\n대체 뭐지?\n\n",//4
        "나도 몰라... 만져 볼까...\n\n\n",//5
        "흠... 이 자주색 마직들은\n매우 중요해 보이는군.\n더 있나 찾아보자구.\n",//6
        "여기서는 \n조심해야겠는데.\n확인해 보는 게 좋겠어.\n",//7
        string.Empty,
        "시간의 스폰지가\n팽창하는 것을 감지했어!\n분명 새로운 위험이\n곧 닥친다는 뜻이야.",//9
        "이게 뭐지? \n상황이 좀 더 어려운\n평행 시간 흐름인가?\n대단하군!",//10
        "좋은 선택이야.\n일찍 죽고\n싶다면 말이지.\n",//11
        "뭐, 그런 건 신경 안 써.\n\n\n",//12
        "나는 아무 것도 두렵지 않아!\n\n\n",//13
        string.Empty,
        string.Empty,
        string.Empty,
        "두 번째 시간의\n흐름을 풀어냈군.\n하지만 기다려 봐...\n",//17
        "이런! 세 가재\n시간의 흐름이\n결국 나타난 모양이야!\n",//18
        "이거 감당하기\n아주 어렵겠어...\n\n",//19
        "미친 놈이 필요한가?\n그럼 핀이야 말로\n최적임자이지!\n",//20
        "난 정말 제정신이 아냐...\n정의의 이름으로.\n\n"//21
    };
    
    //================MERCH MENU==================
    public static string[] generalMenu =
    {"재미있는 사실들",
        "프로의 팁:"
    };
    /// <summary>
    /// Has 81 one-word or abbreviated labels, tagged 1 to 81 so that each tag is the index plus
    /// one. The same length is shared by galleryDescriptions, galleryFacts and galleryTips. Labels
    /// repeat: "부스트" sits at indices 47 and 67, and "바위" at indices 30 and 40. Code must therefore
    /// go by position, since a label's text does not identify a gallery item.
    /// </summary>
    public static string[] galleryShortNames = 
        {"핀",//1
        "제이크",//2
        "FP",//3
        "LSP",//4
        "J 백스터",//5
        "선택",//6
        "레이디",//7
        "제이크 수트",//8
        "토템",//9
        "F. 마법사",//10
        "레몬그랩",//11
        "마자",//12
        "크래빗",//13
        "수호자",//14
        "야수",//15
        "큰 두개골",//16
        "닭",//17
        "곰",//18
        "바나나",//19
        "하트",//20
        "얼룩",//21
        "악의 눈",//22
        "젤리",//23
        "모방",//24
        "P. 곰",//25
        "게",//26
        "염소",//27
        "박쥐",//28
        "구 두개골",//29
        "통나무",//30
        "바위",//31
        "나무",//32
        "줄기",//33
        "C. 벽",//34
        "찻잔",//35
        "D. 벽",//36
        "잔해",//37
        "배",//38
        "브로콜리",//39
        "간헐천",//40
        "바위",//41
        "선인장",//42
        "쓰레기",//43
        "뜨거운 바위",//44
        "기둥",//45
        "두개골",//46
        "T. 벽",//47
        "부스트",//48
        "샌드위치",//49
        "베이컨",//50
        "건터",//51
        "타르트",//52
        "포션",//53
        "조각",//54
        "단어",//55
        "먼지",//56
        "힘",//57
        "스파이크",//58
        "방패",//59
        "진공",//60
        "F.팔찌",//61
        "P.팔찌",//62
        "최대 장갑",//63
        "스프레이",//64
        "코",//65
        "소원의 눈",//66
        "패드",//67
        "부스트",//68
        "속도",//69
        "스웨터",//70
        "그림자",//71
        "전화",//72
        "D. 검",//73
        "황새치",//74
        "망치",//75
        "키타",//76
        "불빛",//77
        "도끼",//78
        "스포크",//79
        "몽둥이",//80
        "발"//81

    };
    /// <summary>
    /// Each subject takes two consecutive entries, a first word then a second, according to the
    /// trailing tags. A subject with a one-word name has "" on one side of its pair; for example,
    /// "마자" is followed by "". The inline numbers skip, repeat and appear out of order, with 59
    /// coming before 58 near the weapons. Count positions rather than trusting those numbers when
    /// working out which pair belongs to which subject.
    /// </summary>
    public static string[] galleryLongNames =
    {"인간", //1 //PIN
        "핀", //PIN
        "마법개", //2 //JAKE
        "제이크",//JAKE
        "불꽃",  //3 //FIN
        "공주",   //FIN
        "울룩불룩 세계", //4 //LSP
        "공주", //LSP
        "제임스",  //5 //JAMES
        "백스터", //JAMES
        "추즈", //6 //TUBE
        "구스", //TUBE
        "레이디", //7 //QUEEN
        "레이니콘",//QUEEN
        "제이크", //8 //SUIT
        "수트",//SUIT
        "시간", //9 //TOTEM
        "토템",//TOTEM
        "숲", //10 //WIZARD
        "마법사", //WIZARD
        "레몬그랩", //11 //LEMONGRAB
        "백작",  //LEMONGRAB
        "마자", //12 //MARCY
        "",//MARCY
        "크래빗", //13 //CRABBIT
        "",//CRABBIT
        "검볼", //GUMMY
        "수호자", //GUMMY
        "야수", //14 //MINOTAUR
        "",//MINOTAUR
        "거인", //15 //BIGSKULL
        "구 두개골",//BIGSKULL
        "닭", //16 //CHICKEN
        "",//CHICKEN
        "곰", //17 //BEAR
        "",//BEAR
        "바나나", //18 //BANANA
        "경비병",//BANANA
        "캔디", //19 //HEART
        "하트", //HEART
        "얼룩", //20 //BLOB
        "",//BLOB
        "악", //EVIL
        "눈",//EVIL
        "젤리", //21 //JELLY
        "큐브",//JELLY
        "모방", //22 //MIMIC
        "괴물",  //PARTY
        "파티",  //PARTY
        "곰",  //BEAR
        "게",  //BEAR
        "",  //CRAB
        "염소",  //CRAB
        "",  //GOAT
        "박쥐",  //GOAT
        "",  //BAT
        "구",  //BAT
        "두개골", //23//LOG
        "통나무",  //LOG
        "",  //ROCK
        "바위",  //ROCK
        "",  //TREE
        "나무",  //TREE
        "",  //STICK
        "캔디",  //STICK
        "줄기",  //STICK
        "캔디",  //STICK
        "벽",  //CWALL
        "찻잔",  //25 //TCUP
        "",  //TCUP
        "지하 감옥",  //26 //DWALL
        "벽",  //DWALL
        "지하 감옥",  //27 //DEBRIS
        "잔해",  //DEBRIS
        "배",  //28 //SHIP
        "",  //SHIP
        "브로콜리",  //BROC
        "",  //GEY
        "간헐천",  //GEY
        "",  //LAVA
        "용암",  //LAVA
        "바위",  //ROCK
        "선인장",  //ROCK
        "",  //TOTE
        "늪",  //TOTE
        "쓰레기",  //TRASH
        "증기",  //TRASH
        "바위",  //HOTROCK
        "무덤",  //HOTROCK
        "기둥",  //29 //COLUMN
        "두개골",  //COLUMN
        "더미",  //SKULLS
        "무덤",  //31 //TWALL
        "벽",  //TWALL
        "부스트",  //32 //BOOST
        "패드",  //BOOST
        "샌드위치",  //33 //SANDWICH
        "",  //SANDWICH
        "베이컨",  //34 //BACON
        "",  //BACON
        "건터",  //35 //GUNTER
        "",  //GUNTER
        "로얄",  //36 //TART
        "타르트",  //TART
        "포션",  //37 //POTION
        "",  //POTION
        "시간 조각",  //38 //SHARD
        "",  //SHARD
        "종류",  //39 //TYPEOFWORD
        "단어",  //TYPEOFWORD
        "벙어리",  //40 //MUTE
        "먼지",  //MUTE
        "힘",  //41 //PUGIL
        "주스",  //PUGIL
        "가시",  //42 //LOOT
        "전리품",  //LOOT
        "불꽃",  //43 //FIRE
        "방패",  //FIRE
        "보물",  //44 //TREAS
        "진공",  //TREAS
        "우정",  //45 //FRIEND
        "팔찌",  //FRIEND
        "힘",  //46 //STRENGTH
        "팔찌",  //STRENGTH
        "최대",  //47 //MAX
        "장갑",  //MAX
        "닭",  //48 //CHICKEN
        "스프레이",  //CHICKEN
        "금",  //49 //GOLD
        "코",  //GOLD
        "소망",  //50 //WISH
        "눈",  //WISH
        "어깨",  //51 //SHOULDER
        "패드",  //SHOULDER
        "부스트",  //52 //BOOST
        "주스",  //BOOST
        "속도",  //53 //SPEED
        "막대기",  //SPEED
        "분홍",  //54 //PINK
        "스웨터",  //PINK
        "멋진 남자",  //55 //GOODGUY
        "그림자",  //GOODGUY
        "전화",  //56 //PHONE
        "",  //PHONE
        "악마",  //57 //DARKSWORD
        "검",  //DARKSWORD
        "황새치",  //59//SWORDFISH
        "검",  //SWORDFISH
        "거인",  //58 //HAMMER
        "망치",  //HAMMER
        "희망의",  //60 //HITARU
        "키타",  //HITARU
        "빛나는",  //61 //GLOWSWORD
        "검",  //GLOWSWORD
        "도끼",  //62 //BATTLE
        "베이스",  //BATTLE
        "알루미늄",  //64 //FANWARE
        "포크 겸용 스푼",  //FANWARE
        "클럽용",  //66 //CLUB
        "몽둥이",  //CLUB
        "발차기",  //68 //FOOT
        "막대기"  //FOOT

    };

    /// <summary>
    /// Has 81 entries, the same count as galleryShortNames, with one trailing tag per subject from
    /// pinn to foot. The comma after the last entry is allowed by C# and adds no element. Entries
    /// use "\n" breaks and trailing padding so that most fill four or five lines of the gallery
    /// text area.
    /// </summary>
    public static string[] galleryDescriptions =
    {"말재주가 뛰어나며\n순수한 마음을\n지닌 잘생긴\n모험가입니다.\n", //pinn
        "핀의 가장 친한 친구이며\n언제나 모험을 좋아합니다.\n너무 지치거나\n배고프지만 않다면요.\n",//jake
        "이 활발한 처녀는\n불의 왕국을 다스리는\n공주입니다.\n\n", //flambo
        "달콤한 응어리와\n건방진 태도를 지닌\n사랑스러운 아가씨입니다.\n\n", //bubblegum
        "우의 누군가가\n기분이 울적할 때면\n비치볼을 들고\n밝은 모습으로 나타나\n울적한 이들의 기분을 띄웁니다!", //jamesbaxter
        "그는 당신이\n필요하다고 생각하는\n거의 모든 것을 갖고 있습니다!\n\n", //tuco
        "버블검 공주의\n아름다운 무지개 말\n그리고 제이크의\n사랑스러운 아내.\n", //lady
        "제이크는 핀을 감싸\n단단하게 지키기 위해\n갑옷으로\n변신했습니다.\n", //Suit
        "엄청나게 오래 된\n고대의 유산입니다.\n누가 이것을 보았는지는\n말하기\n어렵습니다.", //slingpan
        "누구에게 충성하는지\n알 수 없는 마법사입니다.\n\n\n", // wizard
        "무자비하고\n정이 가지 않습니다. 진정한 무명입니다.\n\n\n", //lemongrab
        "그녀는 못된\n하늘의 마녀입니다.\n자신의\n크래빗 패밀리어와 함께 다닙니다.\n", //marceline
        "마자의 충성스러운 동반자.\n\n\n\n", //crabbit
        "캔디 왕국의\n수호자들과 \n버블검 공주\n저하!\n", //gummy
        "증기 늪지에 사는\n강력한 괴물이\n그 곳에 사는 모든 이들을\n두려움에 떨게 하고 있습니다.\n", //minotaur
        "이 큰 어머니의 집은\n납골당 깊은 곳에\n있습니다.\n\n", //bigskull
        "이 작은 덩어리는\n당신의 최악의 적이 될 수도,\n최고의 무기가 될 수도 있습니다.\n\n", //strongchicken
        "그저 잘못된 시간에\n잘못된 장소에\n놓여진 크고 부드러운\n곰인형일 뿐입니다.\n", //bearjar
        "버블검 공주의\n가장 믿음직한\n초콜릿을 입히고\n설탕을 뿌린 성의\n수호자들입니다.",//bananaguard
        "소심하고 연약한\n캔디 사람들은\n저마다 사랑스러운\n사랑의 감정이 있습니다.\n",//humanheart
        "이 생강쿠키\n경호원은\n매우 강합니다!\n\n",//blob
        "보세요! 이 으스스한\n눈은 한 번도 눈싸움에서\n진 적이 없습니다.\n\n",//evileye
        "정말 이상하죠!\n이 끈끈한 방울을 봐 주세요.\n\n\n",//jelly
        "흔히 볼 수 있는\n보물상자가 아닙니다.\n이 괴물은 당신을\n엉망진창으로 만들 겁니다!\n",//mimic
        "베이스가 떨어지면\n이 작은 곰들은\n절대 멈추지 않습니다!\n\n", //partybear
        "증기 늪에서 나온\n거대한 게 야수입니다.\n\n\n", //bearcrab
        "이 작은 목동은\n에너지로 가득합니다...\n파괴적이고 혼란을 일으키는\n에너지입니다.\n", //goatsx
        "그들의 귀여운\n얼굴에 속지 마세요.\n이 작은 친구들은\n말썽만 일으킬 뿐입니다.\n", //binfects
        "점액을 뱉어내며\n말썽을 일으킵니다!\n정말 골칫거리입니다.\n그러니 빨리\n움직여야 합니다.",//spitty
        "커다란 나무덩어리입니다.\n땔감으로 쓰기에\n딱 좋아 보이는군요...\n아니면 샌드백으로 말이죠!\n",//log
        "모양을 갖추는 데는\n수백만 년이 걸리지만\n부서지는 건 한순간입니다!\n\n",//rock
        "매우 훌륭한 오크나무입니다!\n박살내서 불쏘시개로\n만들어 줍시다.\n\n",//tree
        "3미터까지 풍기는 박하향이\n위험합니다!\n\n\n",//stickwall
        "맛있지만 튼튼한 벽은\n그레이엄 크래커,\n검드롭스, 로열 아이싱으로\n만들어졌습니다.\n",//cwall
        "킹 사이즈 찻잔이\n모락모락 김이 나는\n카모마일 차를 기다립니다.\n\n",//teacup
        "앞길에 지하 감옥\n벽이 있나요?\n힘을 모아 무너뜨리세요!\n\n",//dwall 
        "오랫동안 잊혀진\n시간과 건물의\n잔해들입니다.\n\n",//debris
        "이 배는 별로 좋지 않네요...\n여기 큰 구멍이 있군요.\n이런 구멍이 난 배가\n또 어디 있죠?\n",//ship
        "나무라고 불러도 될 정도로\n크고 아름다운\n채소입니다.\n\n",//broccoli
        "용암 뿜는 구멍입니다.\n정말 크군요.\n\n\n",//geyser
        "바위는\n여기 너무 오래 있었습니다!\n그들에게 진실을\n알려줄 때입니다!\n",//rockg
        "이 친구들은 주변에\n매우 큰 가시를\n가지고 있습니다.\n\n",//cactus
        "뭐야 이게?\n늪과 관련된 것들은\n위험하니 항상\n피해다녀야 합니다!\n",//trashp
        "증기 늪에서 나온\n끓는 바위입니다.\n수증기가 가득합니다.\n\n",//hotrock
        "어딘가로 쓰러질 것만 같은\n고대의 기둥입니다.\n지금 당장이라도\n뽑혀나갈 것 \n같습니다.",//column
        "지극히 평범한\n두개골 더미입니다.\n다른 두개골 더미와 마찬가지로\n치는 맛이 쏠쏠합니다!\n",//skulls
        "딱딱한 낡은 무덤 벽\n아마도 그 속에는 \n거미들과 쓰레기가\n들어있겠죠.\n",//twall
        "고속 기계\n당신이 찾아 헤매던\n추가 부스트를 주기에\n가장 적합합니다.\n",//boost
        "맛있는 샌드위치입니다.\n부드럽고 포근한 빵과\n아삭아삭한 상추\n그리고 수확한 지 얼마 안 된\n유기농 토마토로 만들었습니다.",//sandwich
        "사과나무로 훈제된\n지글거리는 뜨겁고 바삭바삭한\n두툼한 베이컨이\n팬케이크에 올라갈 준비가 되었습니다.\n배가 고프신가요?",//bacon
        "얼음 왕의\n가장 충성스러운 심복입니다.\n\n\n",//gunter
        "천상의 맛을 지닌 두툼한\n크림이 가득 올려진 달콤한 타르트\n잘 익은 붉은\n딸기가 올려져 있고\n타락한 베리 소스도 있습니다.",//tart
        "톡 쏘는 딸기향의\n기분을 전환시켜 주는 차가운 음료는\n당신의 모든 목마름을\n식혀 주리라 확신합니다.\n",//berry
        "많은 시간은\n물리적인 형태로\n나타났습니다.\n\n",//slicer
        "아주 좋은 친구가\n친절하고 사려깊게 써 보낸\n편지입니다.\n\n",//wotw
        "벙어리 먼지 나무의 껍질에서\n나온 먼지입니다.\n아무리 큰 괴물이라도\n이걸 흡입하면\n졸음이 온다지요.",//muteferia
        "당신의 전신을\n분노로 타오르게 하는\n신비한 혼합물입니다.\n요즘 아이들의\n모든 분노가 담겨 있습니다.",//loser
        "이 작은 친구들에게\n걸리는 자가 \n누가 됐든 간에\n참 불쌍하겠군요.\n",//firefly
        "플람보가 직접 토해낸\n이 방패는 당신을\n모든 위험으로부터\n지켜줄 것입니다.\n",//flame
        "이걸 착용하면\n상상도 못했던\n보물을 찾을\n수 있습니다!\n",//vacuum
        "비모는 핀과 제이크의\n행운을 비는 의미에서\n이 특수한 팔찌들을\n만들었습니다.\n",//freindbracealet
        "진정 고귀한 유산으로\n착용자의 주먹이\n더욱 빠르고 강해집니다.\n\n",//strengthbracelet
        "최고의 힘을 위한\n궁극의 액세서리\n펀치 차징!\n\n",//maxgauntlet
        "이 깨끗한 안개에 닿으면\n어떤 생물이라도\n닭으로 변합니다.\n\n",//chickenspray
        "아마 이 물건은 \n길한 것 같지만\n그 이상의 의미도 있을 겁니다...\n\n",//goldnose
        "이 가보에는\n여러가지 신비한\n힘이 있습니다...\n\n",//wisheye
        "방어력 증가!\n이 군용 어깨 패드로\n최고 수준의 방어력을\n얻으십시오.\n",//shoulderpad
        "매우 차갑고\n살짝 짜릿한 이 묘약으로\n다리를 움직이십시오!\n\n",//boostjuice
        "이 막대기에는\n마법사가 준\n속도의 힘이 있습니다!\n더 정확히 말하자면\n이 막대기를 든 사람은 더욱 빨라집니다.",//speedstick
        "분홍 니트 스웨터\n핀을 위해 PB가\n작은 마음을 담아\n만들었습니다.\n",//sweater
        "날카로워 보이는 선글래스\n가장 멋진 남녀들을 위한\n제품입니다!\n\n",//coolshades
        "지원을 요청하십시오! 누가\n당신을 구하러 올 것인가요?\n\n\n",//slimephone
        "가문의 검입니다.\n악마 키오트의\n피로 만들어낸\n매우 크고 위험한\n날이 있습니다.",//darksword
        "황새치는\n검과 비슷한 속성이 있어\n강력한 수중 병기를 만들때\n쓰입니다!\n",//swordfish
        "표적을 가장 \n우아하게 파괴하기를\n즐기는 이들이\n많이 선택합니다.\n",//hammer
        "이 뜨거운 분홍색 용기는\n사용하는 자에게는 희망을 주지만\n지나가는 길목에는\n소닉 둠을 일으킵니다.\n",//hitaru
        "이 검의 절삭력은\n끝내줍니다...\n어둠 속에서 빛을 내기도 합니다.\n\n",//glowsword
        "마르시의 강력한 전투 도끼!\n이 강력한 병기는\n뭐든 아주 깨끗이\n잘라냅니다.\n",//battleaxe
        "기발한 디자인의\n전형입니다.\n이 무기는 스푼인 동시에\n포크입니다.\n",//fanware
        "오래되었지만 좋은\n때리기용 마법 \n막대기입니다.\n\n",//club
        "한쪽 끝에 붙어 있는\n발은 적의 궁둥짝을\n후려치는 데 적합합니다!\n\n",//foot
        
        };
        


    /// <summary>
    /// Has 81 entries. Its trailing numbers run to 83 because 15 and 43 are skipped, so the tag
    /// equals the index plus one only up to 14. After that point the index is the tag minus two,
    /// and after 43 it is the tag minus three. For example, the entry marked 83 is at index 80.
    /// Each fact line starts with "+ " to mark it as a separate point, and entries can hold one or
    /// two facts.
    /// </summary>
    public static string[] galleryFacts = 
        {"+ 우에서 확인된\n마지막 사람입니다.\n+ 머리카락이 매우 멋집니다.\n+ 최고의 머리카락입니다.", //1
        "+ 그는 28세입니다.\n+ 그는 거미줄로 만든\n투명 바지를\n입고 있습니다.", //2
        "+ 그녀의 감정은 \n매우 강력해\n전 세계를\n날려버릴 정도입니다!", //3
        "+ 언제나 엄청난 여자들의 수다를\n위한 게임입니다.\n\n", //4
        "+ 그는 공을 접어 \n모자를 만드는 법을 알고 있습니다.\n+ 그는 분명\n최고입니다!", //5
        "+ 그는 가장 패셔너블한\n옷만 입습니다.\n+ 이 거위는\n운율을 좋아합니다!", //6
        "+ 제이크와 레이디는\n기가 막힌 비올라\n듀엣을 만들었습니다!\n", //7
        "+ 핀은 아직\n숨쉴 수 있습니다.\n그의 얼굴이\n제이크의 입 밖으로 나왔기 때문입니다.", //8
        "+ 혼자서\n처음으로\n다리에 쥐가 나게\n했다고 주장합니다.", //9
        "+ 숲의 법을\n어기는 자가 있을 때\n그는 결코 \n자비를 보이지 않을 것입니다!", //10
        "+ 누구도 그의\n레몬 같은 마음 속에\n무엇이 있는지\n확신할 수 없습니다.", //11
        "+ 전혀 친절하지 않습니다.\n+ 심지어 자신의 크래빗에게도\n친절하지 않습니다!\n", //12
        "+ 그의 형태는 두 가지입니다.\n작고 검은\n토끼-까마귀, 그리고\n인간과 유사한 모습입니다.", //13
        "+ 그들은 시간을\n멈출 수 있습니다!\n\n", //14 
        "+ 그 꼬리는 끝이\n둘로 갈라져 있습니다.\n정말 이상하지요?\n", //16 //gummy guardian
        "+ 구 두개골처럼\n생겼지만 큼직하며\n체인톱이 달려 있습니다.\n", //17 //minotaurh
        "+ 언제나 문제를\n일으킵니다.\n+ 누군가는 뒤로\n건너뛰기를 좋아합니다.", //18
        "+ 그는 약간\n시끄럽긴 하지만\n괜찮아 보입니다.\n", //19
        "+ 그들의 캔디 창은\n주먹 앞에서는\n그다지 오래\n버티지 못합니다.", //20
        "+ 핀은 실수로\n이들 사이에\n뛰어들었지만 전혀\n피해를 입지 않습니다.", //21
        "+ 거의 핀 본인만큼\n거침없습니다!\n+ 약간의 나쁜\n기질은 있습니다.", //22
        "+ 한쪽 눈,\n약간의 불꽃,\n순수한 악으로 만들어졌습니다.\n", //23
        "+ 두 개의 떠다니는\n눈으로 세상을 보지만\n몇 발자국\n못 움직입니다.", //24
        "+ 모방은\n원하는 모습대로\n변신할 수 있습니다.\n",//25
        "+ 모든 곰은\n배에 독특한\n상징을 달고\n태어납니다.",//26
        "+ 오직\n옆걸음만 합니다.\n+ 증기 늪\n토박이입니다.",//27
        "+ 어린 염소들은\n부름받은 아이들입니다.\n+ 이것은 채\n돌도 지나지 않았습니다.",//28
        "+ 곡예비행을 매우 잘 하는\n비행사들입니다.\n+ 회사의 열성적인\n팬은 아닙니다.",//29
        "+ 가연성이 매우\n높습니다.\n\n",//30
        "+ 가끔씩 \n통나무처럼 널부러져\n죽은 듯 잡니다.\n",//31
        "+ 바위가 되는 것에\n매우 능합니다.\n\n",//32
        "+ 이들 나무 중 일부는\n숲 속에\n수백년 간이나\n있었습니다.",//33
        "+ 일부 캔디 수수들은\n캔디 인간들입니다.\n하지만 이건 그저\n가로등에 불과합니다.",//34
        "+ 캔디 왕국의 다른\n부분과 마찬가지로\n100% 설탕과 감미료로만\n만들어졌습니다.",//35
        "+ 주로 뜨거운 초콜릿 목욕탕을\n만드는 데 쓰입니다.\n\n",//36
        "+ 이런 벽은\n강하지만\n어떤 무기로든 제대로 때리면\n부서집니다.",//37
        "+ 이런 잔해는\n지하 감옥에서만\n볼 수 \n있습니다.",//38
        "+ 이런 배는\n버섯 전쟁\n전에만 해도\n참 흔했습니다.",//39
        "+ 심장 건강에\n좋습니다!\n+ 작은 나무\n같습니다.",//40
        "+ 소화를\n돕기 위해\n괴물의 산성\n주스를 쏩니다.",//41
        "+ 바위는 \n용암으로 만들어집니다!\n+ 모험가들을\n쫓는 꿈을 꿉니다.",//42
        "+ 무기 없이\n이걸 부술\n방법은 없습니다.\n",//44
        "+ 이 장애물은 \n경로상의\n모든 길에 있습니다.\n",//45
        "+  증기를 뿜어내어\n시야를 가립니다.\n따라서 늘 주변을\n잘 살펴야 합니다.",//46
        "+ 궤짝은 이것이\n없이도 괜찮습니다.\n그냥 장식용입니다.\n",//47
        "+ 결국 골격보다\n더 많은 두개골이 남았기에\n그들은 두개골들을\n쌓아야 했습니다.",//48
        "+ 무기로\n파괴할 수 있습니다.\n+ 마치 얼굴처럼\n보입니다.",//49
        "+ 추적 퀘스트 시\n통로에\n나타납니다.\n",//50
        "+ 제이크는\n샌드위치 전문가입니다.\n\n",//51
        "+ 제이크는\n일부 베이컨의\n맛을 제대로 알아봅니다.\n",//52
        "+ 얼음 왕과 절친한\n작은 친구입니다.\n\n",//53
        "+ 우 전체에서 \n가장 맛있는 음식입니다.\n\n",//54
        "+ 체리맛입니다!\n\n\n",//55
        "+ 어느 것이\n과거 혹은 미래에서\n왔는지는 알기 어렵습니다.\n+ 시간은 이상합니다.",//56
        "+ 핀의 활기를\n회복해 줍니다.\n+ 아마도 불꽃 공주가\n썼을 것입니다.",//57
        "+  체스 게임에서\n상대방을 방해하는 데\n사용되고는\n했습니다.",//58
        "+ 이 강렬한 주스는\n알려진 것 중\n가장 매운\n양념으로 만들었습니다!",//59
        "+ 핀은 거친\n장애물을 밟고\n나아갈 수 있습니다.\n",//60
        "+ 불의 침 덩어리로\n만들었습니다.\n\n",//61
        "+ 핀에게 바로 온\n수집물들입니다.\n+ 배터리를 사용합니다.\n",//62
        "+ 제이크가 더욱 자주\n나타납니다.\n+ 사랑을 듬뿍 담아\n만들었습니다.",//63
        "+ 주먹 날리기가 더욱\n빨라집니다!\n+ 크기를 조절할 수 있어\n어떤 손목에도 맞습니다!",//64
        "+ 강력한 펀치로\n더 많은 거리를 움직여\n더 큰 타격을 줍니다!\n+ 근사하군요.",//65
        "+ 계란 노른자와\n드럼스틱으로 만들었습니다.\n+ 세 가지의\n매력적인 향이 납니다.",//66
        "+ 파워 업 바가\n더 빨리 채워집니다.\n+ 고고학자의 코를\n본떠 만들었습니다.",//67
        "+ 모든 사람들의\n소망을 알고 있습니다.\n+ 조금 \n사악합니다.",//68
        "+ 핀이 한 번 더\n공격할 수 있습니다!\n+ 소나무 껍질로\n만들어졌습니다.",//69
        "핀에게 추가 속도\n부스트를 부여합니다.\n마법사 도시에서만\n살 수 있습니다.",//70
        "+ 부스트 패드 힘을\n갑절로 늘려줍니다!\n+ 찰과상으로부터\n보호해 줍니다.",//71
        "+ 충격 보호용 \n깜짝 패딩을 제공합니다.\n+ 생김새가 멋지고 따뜻합니다.\n",//72
        "+ 친구들의 힘이 더욱\n길게 또는 강하게\n이어집니다!\n+ 멋진 남자가 되어보세요.",//73
        "+ 어떤 환상적인\n마법은 사람들이\n서로 이야기할 수 있게\n해줍니다.",//74
        "+ 악마 키 오트의\n피로 \n만들었습니다.\n+ 좋은 칼입니다.",//75
        "+ 튼튼한 희귀 금속과\n다이아몬드로 \n만들어졌습니다.\n+ 진짜 생선이 아닙니다.",//76
        "두 대영웅의 이미지를\n투사합니다.\n+ 보기보다 훨씬\n가볍습니다.",//77
        "+ 버섯 전쟁 이전에\n정말로 석화된\n키타\n입니다.",//78
        "+ 고대 룬 문자가\n적혀 있습니다.\n+ 정말 멋진 검입니다.\n",//79
        "+ 마셀린 가문의\n가보\n+ 원래는 그냥\n전투용 도끼였습니다.",//80
        "+ 원래는 밥을 먹는 데\n사용되었습니다.\n+ 거인이 건더기가 듬뿍 담긴\n국을 먹으려고 만든 것입니다.",//81
        "+ 단단한 마법 오크나무와\n좋은 마법 철로\n만들었습니다.\n",//82
        "+ 실제 길이는\n30cm가 넘습니다.\n\n"//83
    };

    /// <summary>
    /// Has 81 entries, but its trailing tags follow their own sequence. "log" marks index 30 here
    /// and index 29 in galleryDescriptions, and the last tag here is fanware rather than foot.
    /// Match entries across the gallery arrays by position, not by tag. Most tips are two lines
    /// joined by a single "\n".
    /// </summary>
    public static string[] galleryTips =
    {
        "핀은 죽지 않는 한 최고의 능력을\n발휘합니다. 핀이 죽지 않게 하십시오.", //pinn
         "보스를 상대할 때나\n체력이 낮아지면 능력이 변합니다.", //jake
        "다양한 물건에 불을 지르려면\n그녀를 소환하십시오!",//fp
         "그녀는 아름다운 난초입니다.\n그녀에 대해 더 알아보세요.", //lsp
        "일이 안 풀릴 때면 제임스를 부르세요.\n시원하게 해결해 줄 것입니다!", //james
         "돈이 모자란다 싶으면\n추즈 구스가 지갑을 채워줍니다.",//tuco
        "핀이 끈적끈적한 곳에 있다면 레이디의\n비행능력을 사용하는 것이 가장 좋습니다.",//lady
         "수트를 아껴서 사용하면\n더 오래 사용할 수 있습니다!",//suit
        "시간을 조절하는 능력은\n매우 쉽게 손에 넣을 수 있습니다.",//totem
         "핀은 마법사의 닭을 피하지 않고\n간단히 때릴 수 있습니다.",//wizard
        "계속 움직이는 것이야말로\n최상의 방법입니다.",//lemongrab
         "그녀는 번개가 치면 자제력을 잃습니다.\n계속 움직이십시오!",//marceline
        "그가 스쳐지나갈 때\n땅을 울려 보십시오!",//crabbit
         "공격 중간에 틈을 노려\n그의 얼굴에 빠른 일격을 가하십시오!",//gumy
        "그 입에서 떨어지세요!\n안 그러면 야수의 저녁식사가 됩니다.",//minotaur
         "상대의 움직임을 읽으면\n공격 타이밍을 알 수 있습니다.",//bigskull
        "하찮은 것들이나 던지는 보스에게는\n쉽게 주먹으로 반격할 수 있습니다.",//strongchicken
         "무섭게 생겼지만\n딱히 싸울 의지는 없습니다.",//bearjar
        "그들은 매우 빨리 움직이니까\n크게 한 방 먹이는 게 좋습니다.",//bananaguard
         "무고한 구경꾼에 불과합니다.\n신경쓰지 않아도 됩니다.",//humanheart
        "크게 한 방 날리기 위해\n힘을 모으고 있습니다!",//blob
         "그들의 움직임은 당신을\n궁지로 몰 수 있습니다.",//evileye
        "돌아가는 것이 최고이지만 궁지에 몰렸다면\n상대의 배에 주먹을 연타해 주십시오!",//jelly
         "그들의 가슴 안쪽에 달린 눈이\n언제나 바깥을 엿보고 있습니다.",//mimic
        "요리조리 피해가지 말고\n주먹으로 길을 뚫으세요!",//partybear
         "이들의 집게를 주의하세요.\n",//biear
        "주먹으로 때릴 만큼 가까워지기 전까지는\n피하고 싶어질 것입니다.",//bearcrab
         "그녀의 얼굴이 분명히 시야에 들어왔을 때\n급습해서 주먹으로 때리십시오!",//goatsx
        "구를 뛰어넘으면 두개골을\n주먹으로 공격할 수 있습니다.",//bifects
         "물러서지 마십시오.\n뛰어넘어 가기에 딱 좋습니다.",//spitty
        "이런 물건은 검으로\n쉽게 부술 수 있습니다.",//log
         "핀은 뛰어오를 수는 있지만 높게는 안 됩니다...\n",//rock
        "이것이 나타나면 핀은\n언제나 갈고리 끝 모양으로 달릴 수 있습니다.",//tree
         "피해갈 방법은 없지만 위로 넘어가거나\n뚫고 갈 수는 있습니다.",//stickwall
        "매우 연약하므로 빠르게\n빠르게 때리는 것이 좋습니다!",//cwall
         "언제나 문을 이용할 수도 있지만\n부수는 것이 최고입니다.",//teacup
        "바위와 비슷합니다. 다만 복잡할 뿐입니다.\n바위와 같은 방법으로 부서집니다!",//dwall
         "이 배는 사용하지 않는 것이\n좋습니다. 구멍이 너무 많거든요.",//debris
        "찌거나 날로 먹을 수 있습니다.\n아무튼 맛있습니다!",//ship
         "괴물의 분비물이 싫다면\n피하는 게 최고입니다.",//broccoli
        "접근 속도가 빠릅니다! 괴물에게\n둘러싸였을 때는 주의하십시오.",//geyser
         "손에 큼직한 가시가 박히기 싫다면\n때리지 마세요.",//lava
        "쓰레기 인간은 뛰어넘어 가세요!\n쓰러뜨릴 수 없다면 피하게 최고입니다.",//rockg
         "이들을 때리면 큰일이 벌어집니다.\n웬만하면 피하는 것이 좋습니다.",//cactus
        "불안정한 기둥 아래에 서 있지 마십시오!\n위험하니까요.",//trashp
         "이걸 때리고도 문제가 없을 거라 생각하다니\n제정신인가요?",//hotrock
        "문을 열고 지나가도 되고 전투용\n도끼를 써도 됩니다. 원하는 대로 하세요.",//column
         "최대한 많이 밟아서\n더 많은 속도를 얻으세요!",//skulls
        "허니 머스터드 소스를 추가해\n매콤달콤함을 더하십시오!",//twall
         "맛있는 음식에 빠져있다면\n단풍 황설탕을 더해보세요!",//boost
        "행운을 기원하며\n그를 마사지해 주십시오.",//sandwich
         "아이스크림과 대체로 잘 어울립니다.\n정말로요.",//bacon
        "절대 마법이 아닙니다. 하지만\n체리맛은 정말 좋습니다.",//gunter
         "많이 모으면 \n새로운 관문을 잠금 해제할 수 있습니다!",//tart
        "두들겨 부수는 것을 좋아한다면\n획득하는 것이 좋습니다.",//berry
         "다음 번 구조 퀘스트는\n좀 더 가뿐하게!",//slicer
        "파괴력을 신속히 회복하고 싶다면\n좋은 선택입니다.",//wotw
         "예전에 부수지 못하던 것들을\n밟아서 부술 수 있습니다!",//muteferia
        "다음번에 핀이 실패했을 때\n기회를 한 번 더 줍니다.",//loser
         "수집 가능 퀘스트를\n쉽게 모을 수 있습니다!",//firefly
        "외롭습니까? 친구가 필요한가요?\n그렇다면 이걸 쓰세요!",//flame
         "펀치가 순식간에 충전되므로\n공격의 리듬을 놓치지 않습니다!",//vacuum
        "충전된 펀치 몇 대면 적 보스를\n쓰러뜨릴 수 있습니다!",//freindbracealet
         "닭을 정말 무서워한다면\n정말 최악의 생각이겠지요.",//strengthbracelet
        "이 반짝이를 흔들면 더 많은\n금을 얻을 수 있는 것 같습니다.",//maxgauntlet
         "롱런을 원한다면\n유용한 선택입니다!",//chickenspray
        "이것을 때리면 바로\n추가 하트를 얻습니다.",//goldnose
         "또한 당신은 무적이 됩니다!\n이것저것 부숴봅시다.",//wisheye
        "악당들을 순식간에\n따라잡을 수 있습니다!",//shoulderpad
         "이 스웨터를 입으면\n친구들이 매우 기뻐할 것입니다.",//boostjuice
        "지금도 친구들은 당신을 감동시키려고\n노력 중입니다!",//speedstick
         "원하는 친구의 능력을 사용할 때\n이용하면 좋습니다.",//sweater
        "망가뜨려서 좋을 건 없으니\n조심해서 다뤄주세요.",//coolshades
         "사용하지 않을 때는 반드시\n냉동보관하세요.",//slimephone
        "발에 떨어뜨리지 않도록 주의하십시오.\n",//darksword
         "잘 되지 않는다고 기죽지 마십시오.\n많은 연습이 필요합니다.",//swordfish
        "야간에 사용하면 안성맞춤입니다!\n",//hammer
         "마셀린의 베이스를 쓰다가\n걸리면 죽을 수도 있습니다!",//hitaru
        "뾰족한 쪽이 바깥입니다.\n",//glowsword
         "휘두르기 힘들 경우\n머리 가까이에 두십시오.",//battleaxe
        "핀이 나이를 엄청 많이 먹었다면\n매우 좋은 지팡이를 만들지도 모릅니다."//fanware
        
    };

    /// <summary>
    /// Has 42 entries, tagged 1 to 42, so each tag is the index plus one. The first line of each
    /// entry names the speaker: "핀:" or "시간 토템:" end with a colon, while "???" has none. The
    /// dialogue follows on the next lines, padded with trailing "\n" where it is short. The lines
    /// run in story order, so inserting an entry moves every later line to a new index.
    /// </summary>
    public static string[] cinematicText = 
    {"핀:\n우와, 저기는 대체 어떻게 돌아가는 거지?\n확인해보는 게 좋겠어!\n", //1
        "???\n안 돼! 안 돼! 이 바보야!\n\n", //2
        "핀:\n어?\n\n", //3
        "???\n안 돼! 지금 무슨 짓 하고 있는지 알아?\n\n", //4
        "핀:\n뭐? 당신 나 알어?\n\n", //5
        "???\n날 때려서 산산조각을\n냈지!\n", //6
        "핀:\n네가 악당이니까 때린 거야.\n뭐가 문제지?\n", //7
        "???\n멍청한 인간아!\n나는 악당이 아니야! 나는...\n", //8
        "시간 토템:\n시간 토템이라구!\n\n", //9
        "핀:\n...진짜야? 너는 아무리 봐도 악당처럼 보이는데.\n\n", //10
        "시간 토템:\n아니야! 나는 우의\n모든 영웅적 행위의 산 화신이야!\n나를 부수면, 그 모든 것이 사라져!", //11
        "시간 토템:\n모든 시간의 흐름이 꼬였어!\n네가 당장 바로잡아야 해. 인간 소년.\n", //12
        "시간 토템:\n시간 조각을 모아 역사를 다시 세워라.\n그리고 나서 내 부서진 몸의 잔해를\n찾아 나를 원상복구시켜 줘!", //13
        "시간 토템:\n안 그러면, 네가 알던 세계는 영원히 사라져.\n그리고 너의 고향인 이 불쌍한 세계에는\n혼돈이 가득할 거야!", //14
        "핀:\n그으래. 하지만 난 여전히 너를 악당으로 생각하는데.\n\n", //15
        "시간 토템:\n난 미래를 볼 수 있어! 이미 말했잖아.\n미래에서 네가 할 일을 보았으면 그 일을\n해야 한다고!", //16
        "시간 토템:\n나를 믿어. 일반적인 사람이 시간과 그 신비를\n이해하기란 참 어려운 것이지.\n이제 가자!", //17
        "핀:\n때가 그리 나쁘지는 않군. 나는 할 수 있어.\n꼼짝 마, 시간 토템!\n", //18
        "시간 토템:\n아, 좋아! 잘 했어! 더 강해진\n느낌이 들기 시작하는군!\n", //19
        "시간 토템:\n그래, 그래! 느껴지나?\n느껴지나, 인간?\n", //20
        "핀:\n좀 가렵군.\n\n", //21
        "시간 토템:\n그래. 시간은 어떤 때는 가렵지.\n\n", //22
        "시간 토템:\n이제 가자! 너무 늦기 전에\n나머지 내 조각을 찾아야지.\n", //23
        "시간 토템:\n대단하군! 옛날로 돌아가는\n느낌이야!\n", //24
        "시간 토템:\n그리고 곧 나는 강력해질 거야.\n충분히...\n", //25
        "시간 토템:\n음, 그래. 아주 좋아!\n\n", //26
        "핀:\n저기는 갈수록 이상해지는군.\n우리는 시간의 흐름을 제대로 고치고 있는 걸까?\n", //27
        "시간 토템:\n그럼! 확실히 제대로지!\n\n", //28
        "시간 토템:\n대단해! 대단하군!\n내 완벽한 모습을 다시 찾았어!\n이제 나의 목적을 다시 이룰 수...", //29
        "핀:\n여전히 세계는 엉망진창인 것 같은데.\n전혀 나아진 것 같지 않아.\n", //30
        "시간 토템:\n아니야. 모든 게 정상이라구.\n\n", //31
        "핀:\n아, 그래.\n\n", //32
        "시간 토템:\n그럼, 모든 것이 지극히 정상이라구!\n물론 여기에는 아직 몇 군데 \n손봐야 할 곳이 있기는 하지만 전반적으로는...", //33
        "시간 토템:\n그래, 모든 것이 결국에는\n잘 돌아가는 것처럼 보이는군.\n", //34
        "시간 토템:\n하하! 음, 그리 심하게 나쁘지는 않군.\n\n", //35
        "핀:\n이봐, 굳이 시공간의 지배자가 아니어도\n아무 것도 변한 게 없다는 건 알겠는데?\n",//36 //"( you can tell nothing's changed even without being ruler of space-time? )
        "시간 토템:\n그래, 알았어! 나를 되돌려 놓아도\n시간은 풀리지 않아. 이 모든 것이 무엇 때문인지\n도대체 모르겠군.", //37
        "시간 토템:\n모든 게 부서지고 있다니 이상한 느낌이군.\n\n", //38
        "핀:\n그래 아주 익숙한 느낌이다.\n이 망할 거짓말쟁이야!\n", //39
        "시간 토템:\n기다려, 인간!\n바보같은 짓 하지 마!\n", //40
        "시간 토템:\n이제 나는 완전히 회복되었어. 나를 데리고 \n다녀도 돼! 우리가 함께 있으면\n세계를 구할 수 있어.", //41
        "시간 토템:\n타임 탱글로부터 말이지.\n\n" //42
    };

    /// <summary>
    /// Has six entries. The first, "퀘스트 #", ends in "#" and has no number of its own. The other
    /// five are the quest type labels, each ending in "!".
    /// </summary>
    public static string[] questTypes =
    {"퀘스트 #",
        "수집하라!",
        "추격하라!",
        "전달하라!",
        "구조하라!",
        "결전!"
      };

    public static string[] credits =
    {string.Empty,string.Empty,
        "크리에이티브 독재자",string.Empty,string.Empty,
        "솜씨 좋은 화가",string.Empty,string.Empty,
        "음악 회장님",string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,
        "일류 프로듀서",string.Empty,string.Empty,
        "멋쟁이 작가",string.Empty,string.Empty,
        "생생한 음성",string.Empty,string.Empty,string.Empty,string.Empty,
        "태스크마스터 테스팅",string.Empty,string.Empty,
        "감마 검사원",string.Empty,string.Empty,string.Empty,
        "프로덕션 사람들",string.Empty,string.Empty,string.Empty,
        "로컬라이저",string.Empty,string.Empty,
        "또 다른 프로듀서",string.Empty,string.Empty,
        "파트너십 권위자",string.Empty,string.Empty,
        "레벨 12 전략 위자드",string.Empty,string.Empty,
        "게임 최고 책임자",string.Empty,string.Empty,
        "부책임자",string.Empty,string.Empty, 
        "TIME TANGLE과 관련된 모든 캐릭터 및 요소는 © Brightwave Studios의 등록 상표입니다. "
     };

    /// <summary>
    /// Has 81 labels, and only the first two carry tags, so code reaches each one by position
    /// alone. Several texts repeat: "하기" at indices 21 and 24, "완료" at 29 and 39, "퀘스트" at 28 and
    /// 40, "끝내기" at 22 and 57, and "계속" at 20 and 58. Indices 9/10 and 11/12 hold the two states of
    /// the control and sound toggles. Indices 70 and 71 repeat the two generalMenu strings.
    /// </summary>
    public static string[] miscMenu = 
    {"퀘스트 시작!",//QUEST START
        "책",//BOOK
        "옵션",
        "크레딧",
        "더 보기",
        "갤러리",
        "도전과제",
        "리더보드",
        "기타",
        "컨트롤: 기울기",
        "컨트롤: 터치",
        "소리: 켜기",
        "소리: 끄기",
        "언어",
        "평가하기",
        "개인 정보 보호 정책",
        "사용 약관",
        "클리어!",
        "일시정지되었습니다!",
        "다시 시작",
        "계속",
        "하기",
        "끝내기",
        "그만",
        "하기",
        "저장",
        "저장하고 나가기",
        "저장 안 하고 나가기",
        "퀘스트",
        "완료",
        "속도 증가",
        "총계:",
        "최고 점수",
        "새로운 최고 점수입니다!",
        "결과",
        "승리!",
        "패배!",
        "파워업 선택",
        "단계",
        "완료",
        "퀘스트",
        "수행",
        "통계",
        "클리어한 퀘스트:",
        "수행한 단계:",
        "펀치한 항목:",
        "걸린 시간:",
        "컷신",
        "힌트",
        "예",
        "아니요",
        "전진!",
        "뒤로",
        "확인",
        "다시 플레이",
        "연습",
        "지도",
        "끝내기",
        "계속",
        "여기를 탭하세요!",
        "피해 없음",
        "최고 시간",
        "소요 시간",
        "친구",
        "적",
        "악당",
        "환경",
        "아이템",
        "장비",
        "무기",
        "재미있는 사실들",
        "프로의 팁:",
        "악당 아님",
        "가려운 시간",
        "절대 작업",
        "폐기",
        "정말 플레이를 중지할까요?",
        "갤러리에\n새 아이템이!\n",
	"나이스!",
	"실패",
	"로드 중"
 
    };
}
