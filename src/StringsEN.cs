/// <summary>
/// Holds the game's English text as public static string arrays, one array per screen or kind of
/// message, with no methods or logic. Each entry is reached by its array index, so its position is
/// its identity: inserting or removing an entry shifts every later index. Several arrays line up by
/// index: power-up names with their descriptions, long hints with their short titles, and the
/// gallery's short names with its descriptions, facts and tips. The gallery long names take two
/// slots per item, 2i and 2i+1; item 40's short name "Boulder" matches long names 80 and 81, "Lava
/// " and "Boulder". Line breaks are written as \n, and many entries end in extra \n to fill a fixed
/// line count.
/// </summary>
public class StringsEN
{
	/// <summary>
	/// Has 27 entries, index 0 to 26, each the description of the power-up at the same index in
	/// powerupName; for example, index 5 here describes the entry named Treasure Vacuum there.
	/// Index 0 asks the player to tap a power-up rather than describing one, matching the N/A at
	/// index 0 of powerupName. Each text spans two lines split by one \n. An entry that fits on one
	/// line, such as index 14 or 24, ends in a trailing \n so it still spans two. Indices 7 and 8
	/// share one text, as do 18 and 26, so distinct power-ups can show identical descriptions while
	/// keeping separate slots.
	/// </summary>
	public static string[] powerupDescriptions = new string[]

	{
		"Tap a power-up to see its\ndescription.",//0
		"Stomps can break\nanything!",//1
		"Wind up a power punch\nmore quickly!",//2
		"Fill up the treasure\nmeter faster!",//3
		"Charged punches are\nextra powerful!",//4
		"Attracts loot so you don't\nhave to!",//5
		"Recover some health\nafter each quest!",//6
		"Adds one heart to your\nhealth!",//7
		"Adds one heart to your\nhealth!",//8
		"Boost pads send you\nfarther and faster!",//9
		"All monsters are turned\nto chickens for a quest.",//10
		"Friends' attacks are\nmore powerful!",//11
		"Instantly reach your\nnext destination!",//12
		"Makes the next boss\nfight easier.",//13
		"Restores all lost health!\n",//14
		"For one quest, every\npunch is fully charged!",//15
		"Flambo's shield protects\nyou from the next hit!",//16
		"Receive a random\nfriend!",//17
		"Jake appears more\noften!",//18
		"Get twice the shards\nfrom the next quest!",//19
		"Unlock a page from the \ngallery!",//20
		"Next treasure gives you\nall three power-ups!",//21
		"Receive a random\nweapon.",//22
		"Stomping sometimes\ncreates a shockwave!",//23
		"Attracts collectables!\n",//24
		"Don't drop your weapon\nfrom taking damage.",//25
		"Jake appears more\noften!"//26
	};
	
	/// <summary>
	/// Holds names for the same 27 indices as powerupDescriptions, so the two arrays must gain or
	/// lose entries together to stay aligned. Every name is written as two lines with one \n,
	/// usually one word per line, as "Spiky\nBooties" at index 1. A one-word name such as
	/// "Telephone" at index 17 puts the word on the first line and leaves the second line empty
	/// with a trailing \n. Index 0 treats its N/A placeholder the same way. These items appear
	/// again in the gallery arrays at other indices and with other spellings (Spiky Booties is
	/// gallery item 57, "Spikes"), so a power-up index cannot be used as a gallery index.
	/// </summary>
	public static string[] powerupName = new string[]

	{
		"N/A\n",//0
		"Spiky\nBooties",//1
		"Power\nBracelet",//2
		"Golden\nNose",//3
		"Maximum\nGlove",//4
		"Treasure\nVacuum",//5
		"Wishing\nEye",//6
		"Shoulder\nPads",//7
		"Pink\nSweater",//8
		"Speed\nWand",//9
		"Chicken\nSpray",//10
		"Cool Guy\nShades",//11
		"Boost\nJuice",//12
		"Dumb\nDust",//13
		"Kind\nWords",//14
		"Power\nJuice",//15
		"Flame\nShield",//16
		"Telephone\n",//17
		"Friendship\nBracelet",//18
		"Time Shard\nSplicer",//19
		"Gallery\nPage",//20
		"Grab\nBag",//21
		"Weapon\nHead",//22
		"Metal\nBooties",//23
		"Static\nCling",//24
		"Super\nGlue",//25
		"Unbreakable\nBonds"//26
	};
	
	//Tutorial quest text
	public static string[] tutorialText = new string[]
	{
		"Up and at 'em, buddy!\nTime for our morning\ntraining routine.\nLet's loosen it up!",//0
		"Dodging practice! Don't just\nlet things hit you in the face.\nTilt your thing side to\nside to avoid stuff.",//1
		"Dodging practice! Don't just\nlet things hit you in the face.\nUse the arrow buttons\nto avoid stuff.",//2
		"Jump the roadblocks!\nTap the left side of the\nscreen to get those sneaks\nairborne.",//3
		"Jump the roadblocks!\nTap the jump button to get\nthose sneaks airborne.\n",//4
		"Punch some stuff! \nHit the right side\nof the screen to send\nyour fist flyin!",//5
		"Punch some stuff! \nHit the punch button to\nsend your fist flyin!\n",//6
		"Okay man, enough showing\noff. Seems like you're all\nwarmed up to me.\n",//7
		"Whoa, hold the workout.\nThat thing up ahead looks \n pretty evil. Better bust it up!\n",//8
		"Now's your chance, dude!\nTap and hold your punch\nto wind up for a super\npunch!"//9
	};
	
	/// <summary>
	/// Holds nine short prompts, index 0 to 8, each exactly three lines; shorter ones end in a
	/// trailing \n to reach that count. Indices 0 to 5 come in pairs that give a tilt or
	/// screen-side wording and then a button wording for the same action: 0 and 1 for dodging, 2
	/// and 3 for jumping, 4 and 5 for punching. This array does not line up by index with
	/// tutorialText above. tutorialText entries 1 to 6 match indices 0 to 5 here, one lower; for
	/// example, tutorialText 3, tap left to jump, matches index 2. tutorialText 8 and 9 match 7 and
	/// 8 here. tutorialText 7 and index 6 here have no counterpart.
	/// </summary>
	public static string[] shortTutorialText = new string[]
	{
		"Tilt to\navoid things!\n",//0
		"Press the\narrows to\navoid things!",//1
		"Tap on the \nleft to jump \nover stuff!",//2
		"Tap that \njump button\nto jump!",//3
		"Hit the right\nside to \npunch!",//4
		"Hit that\npunch button!\n",//5
		"Tap on my\nface, dude!\n",//6
		"Bust it\nup!\n",//7
		"Tap and hold \nPunch to \ncharge it up!"//8
	};
	
	/// <summary>
	/// Holds 24 hints, index 0 to 23, each paired by index with a title in randomHintShort; for
	/// example, the mid-air stomp tip at index 12 goes with "Stomping" there. Every hint is laid
	/// out as four lines. A hint with less text is padded with trailing \n: index 0 has two lines
	/// of text and then "\n\n", giving three \n and four lines. A full entry such as index 3 also
	/// uses exactly three \n, with none at the end. A new hint should follow the same padding so it
	/// keeps the four-line shape of the others and stays in step with its short title.
	/// </summary>
	public static string[] randomHints = new string[]
	{
		"Hey Finn! This is a pretty\nhelpful hint, huh?\n\n",//0
		"Remember! Don't play more\nthan 24 hours a day!\nThat's bad for you!\n",//1
		"Hold down the punch button\nfor a power punch! Yeah!\nPower punch those punks!\n",//2
		"Hey! You know what's better\nthan this game?\nYeah, I couldn't think of\nanything either.",//3
		"What's your favorite kind\nof special attack?\nMine's a sandwich!\n",//4
		"Aww man! I had a really\ngood hint for you, but I\nforgot it.\n",//5
		"Try different power-ups to\nfind out what works best\nfor you! I wish I could equip\na sandwich.",//6
		"Punch bad guys a lot\nand don't die!\n\n",//7
		"It's hard coming up with\nhints all the time!\nWhy don't you tell ME\nsome hints?",//8
		"Play the game while standing\nupside-down and maybe\nsomething special will\nhappen! Or maybe not...",//9
		"Some bosses throw chickens\nat ya. Knock those nuggets \nright back and 'em. Then\nit's clobbering time!",//10
		"If you're thirsty, try drinking\nsome nice cold water!\nIt's good for your bones.\n",//11
		"Press jump in mid-air to\ndo a super fast stomp!\n\n",//12
		"Check out the Gallery for\nthe lowdown on items, gear,\nand weapons!\n",//13
		"Use my special attack when\nyou only have one heart\nleft and I'll do something\nextra special!",//14
		"Don't forget to read my hints!\nNow that's a good hint if\nI've ever seen one!\n",//15
		"Looks like everything is\nfull of treasure! Punch it\nand get some of that loot!\n",//16
		"Fill up your treasure meter\nand you'll get a power-up\nwhen you finish your quest!\n",//17
		"If you're having a hard time\ngetting around, you might\nwant to try practicing!\n",//18
		"I know it sometimes feels\nlike the whole world's against\nyou... Because it basically\nis.",//19
		"Hey Finn, what's your \nfavorite collectable?\nMine's a sandwich!\n",//20
		"The harder you try, the more\nrewards you get!\n\n",//21
		"Looks like all your cool gear\nis lost when you're defeated.\nDon't forget to treasure each\nmoment.",//22
		"Every bad guy has a\nweakness! With enough\npractice, that weakness\ncould be you!"//23
	};
	
	/// <summary>
	/// Holds short titles for the hints in randomHints, one per index from 0 to 23, so the two
	/// arrays must keep the same length and order. If a hint were added there without a title here,
	/// reading its index from this array would throw IndexOutOfRangeException. Unlike the four-line
	/// hints, titles are single-line and contain no \n. Most titles repeat a word or phrase from
	/// the hint they name, as "Upside-down" at index 9 or "Cold Water" at index 11, which gives a
	/// quick way to check the pairing after an edit. Index 19, "Worldwide", only loosely echoes its
	/// hint about the whole world.
	/// </summary>
	public static string[] randomHintShort = new string[]
	{
		"Helpful",//0
		"24 Hours",//1
		"Power Punch",//2
		"Better Than",//3
		"Best Attack",//4
		"Good Hint",//5
		"Power-ups",//6
		"Don't Die",//7
		"Tell Me",//8
		"Upside-down",//9
		"Chickens",//10
		"Cold Water",//11
		"Stomping",//12
		"Gallery",//13
		"One Heart",//14
		"Read Hints",//15
		"Full of Treasure",//16
		"Fill Meter",//17
		"Practice!",//18
		"Worldwide",//19
		"Collectables",//20
		"Try Hard",//21
		"Lost Gear",//22
		"Weakness"//23
	};
	
	// Advice after certain events
	// 0-Weapons, 1-Cactus 2-Cinnamon Bun 3-Charge 4-Boss 5-Chin Up 6-9+ kills 7-Carrying 8-Replay
	// NA for 9-15
	public static string[] contexualHints = 
	{
		"You can bust through just\nabout anything when you\nhave a weapon!\n",//0
		"Hey, you can't just go around\npunching cacti, dude.\n\n",//1
		"Dude, don't forget to\nuse me as a special attack!\nI'll do you good, I promise!\n",//2
		"Hey man, you gotta wind up\nthat punch to beat those\nbig guys!\n",//3
		"That boss is pretty rough!\nYou can challenge him right\naway by tapping that\npractice' button there!",//4
		"Chin up, pal!\nI'm sure you'll do better\nnext time.\n",//5
		"Man, you're really good at \nthis game! Are you using\ncheat moves? \n",//6
		"You should probably avoid\nstuff if you're carrying a pal.\nIt's hard to punch when your\nhands are full.",//7
		"Try replaying areas you've\nalready cleared. You might\nscope some new junk.\n",//8
		"",//9
		"",//10
		"",//11
		"",//12
		"",//13
		"",//14
		"",//15
		"Whew, that was a tough one.\nWay to rip it, dude.\n\n",//16
		"You got some awesome\nbattle damage from that fight!\nYour face has never looked\ncooler. ",//17
		"You'll be feelin that one in the\nmorning... If there is a \nmorning here. I'm not sure \nhow this time vortex works.",//18
		"Whoa! Those were some\npretty sweet moves.\nHave you been training \nwithout me?",//19
		"You sure showed that boss\nwho's boss.\n\n",//20
		"You whomped that guy!\n\n\n"//21
	};
	
	// Advice after certain events
	//0-Weapons 1-Cacti 2-Cinnamon Bun 3-Charge 4-Boss 5-Chin Up 6-9+ kills 7-Carrying 8-Replay
	//tutorial ones 9-15
	public static string[] contextualHintShort = 
	{
		"Bust Through",//0
		"Cacti",//1
		"Friend Attack",//2
		"Wind It Up",//3
		"Practice Button",//4
		"Chin Up",//5
		"Cheat Moves",//6
		"Avoid Stuff",//7
		"Replaying",//8
		"",//9
		"",//10
		"",//11
		"",//12
		"",//13
		"",//14
		"",//15
		"Tough One",//16
		"Battle Damage",//17
		"Morning Pain",//18
		"Sweet Moves",//19
		"Bossed",//20
		"Whomped"//21
	};
	
	// 0-Portal, 1-Normal, 2-Hard, 3-Crazy, 4-Mashup, 5-Bonus, 6-Intro
	// 7-Quests! 8-Presents 9-Best 10-Rating
	public static string[] mapMenu = new string[]
	{
		"Portal",//0
		"Normal",//1
		"Hard",//2
		"Crazy",//3
		"Mashup",//4
		"Bonus",//5
		"Intro",//6
		"Quests!",//7
		"Presents",//8
		"Best",//9
		"Rating",//10
		"Boss"//11
	};
	
	/// <summary>
	/// Holds 22 blurbs, index 0 to 21, each preceded by a comment naming the portal it belongs to,
	/// and each spanning four lines; shorter text is padded with trailing \n. For example, index 0
	/// has three lines of text and ends in one \n. Indices 1 to 7 carry the same labels as mapMenu
	/// (Normal, Hard, Crazy, Mashup, Bonus, Intro, Quests). Index 0 is labelled intro where mapMenu
	/// has Portal. From index 8 on, the labels name bonus, loot and extra variants that mapMenu
	/// does not list. Past index 7, a mapMenu index cannot be used to find a description here.
	/// </summary>
	public static string[] mapDescriptions = new string[]
	{	
		// intro
		"Replay the intro\nlike it was only\nyesterday.\n",//0
		// Normal
		"Probably a lot of\ndangerous, \nawesome stuff\nthrough this portal.",//1
		// Hard
		"Do you know this\nbonehead? I'm \nsensing some\nhistory.",//2
		// Crazy
		"New areas! New\ndanger! It's\nkinda scary,\nactually.",//3
		// Mashup
		"Let's hope this\nGumball Guardian\ncan understand our\nnoble deeds.",//4
		// Bonus
		"This portal's got\nsome crazy stank,\nbro! Tell me when\nits over.",//5
		// Intro
		"I'm sensing a very \nhairy force on the\nother side of this\nportal...",//6
		// Quests
		"I love the smell of\ncandy in the\nmorning.\n",//7
		// Loot Bonus
		"Something about\nthis Beast isn't\nnormal.\n",//8
		// Hard Bonus
		"Get your booties\non, Jake. This one\nis gonna get dirty!\n",//9
		// Normal Bonus
		"It looks like our\nfriends learned a\nfew new tricks\nsince last time.",//10
		// Mash Bonus
		"Eeew! I'm not sure\nabout this one. It\nlooks super gross.\n",//11
		// Mash Loot
		"This Guardian\ndoesn't look too\nhappy to see us,\ndude!",//12
		// Crazy Bonus
		"This one's giving\nme the heebilie\njeebilies.\n",//13
		// Crazy Loot
		"This Gumball \nGuardian is putting \nout some crazy \nvibes.",//14
		// Presents
		"Nothin's been right\nabout these portals\nbut this one is\nreally not right!",//15
		// Intro Loot
		"I'm gonna crush\nthat Beast! Party\ndance-style!\n",//16
		// Intro Bonus
		"Huh... This one\ndoesn't seem that\nbad. Actually feels\nkinda nice... WAIT.",//17
		// Portal Loot
		"I get the feeling\nsomeone in here\nwants to cover us\nwith green goo!",//18
		// Normal Loot
		"Time to put all my\nbattle knowledge to\nthe test!\n",//19
		// Hard Loot
		"It'll take more than\na few good\npunches to last in\nthese wilds!",//20
		// Crazy Extra
		"Careful, Finn!\nNothing that's gone\nin to that portal has\ncome out right."//21
	};
	
	// These are used in the conversation boxes before and after challenging 
	// new zones
	public static string[] mapDialog = new string[]
	{
		"What'd you do, man?\n\n\n",//0
		"What? I punched it like you\nsaid!\n\n",//1
		"Well, it got us sucked \nthrough some big, ominous\nportal thing...\n",//2
		"Whoa dude, what the snaps\nis that?\n\n",//3
		"I dunno... try touching it...\n\n\n",//4
		"Hmm. Those purple-majigs \nseem pretty important. Let's\nlook for more, I guess.\n",//5
		"Yeah, yeah, okay.\nCan we just get out of here? \nThis place gives me the \ncreeps. ",//6
		"Do you wanna check out the\nportal to the Crazy Lands?",//7
		"I can sense that the time\nsponge is expanding! This\nwill surely lead to new\ndangers.",//8
		"What's this? A parallel\ntime stream where things \nare slightly more difficult? \nExcellent!",//9
		"A good choice,\nif you're looking to\ndie a bit sooner!\n",//10
		"Yeah, I'm cool with that.\n\n\n",//11
		"I ain't scared of nothiiiin'!\n\n\n",//12
		"Oh... What a strange place\nto put a portal... Wonder\nwhat it does...\n",//13
		"Huh... Interesting... There\nare three of those purple-\nmajigs there. Wonder why...\n",//14
		"Be careful, Finn!\nIf those Goblins caused this\nmess, they've got to be way\nmore dangerous now.",//15
		" You've untangled\nthe second time stream.\nBut wait...\n",//16
		"Oh ho! It appears the\nthree-cray time stream has\nfinally emerged!\n",//17
		"You would have to be truly\nmad to take it on...\n\n",//18
		"If crazy is what you're\nlooking for, Finn's the\nright guy for the job!\n",//19
		"I'm all about crazy...\nIn the name of justice.\n\n"//20
	};
	
	//For hints and option menu
	public static string[] generalMenu = new string[]
	{
		"FUN FACTS",//0
		"PROTIP:",//1
	};
	
	// 0-Finn, 1-Jake, 2-FP, 3-LSP 4-James, 5-Choose, 6-Lady, 7-Jake Suit
	// 8-Totem 9-Wizard, 10-Lemongrab, 11-Maja, 12-Crabbit 13-Guardian, 14-Beast
	//15-Goo Skull, 16-Chicken, 17-Bear 18-Banana 19-Heart 20-Smudge 21-Eye 22-Jelly
	//23-Mimic, 24-Party Bear, 25-Crab, 26-Goat, 27-Bat, 28-Goo Skull, 29-Log 30-Rock
	//31-Tree, 32-Cane, 33-Candy Wall, 34-Teacup, 35-Dungeon Wall, 36-Ruins, 37-Boat
	//38-Broccoli, 39-Geyser, 40-Lava Boulder, 41-Cactus, 42-Junk, 43-Hot Rocks, 44-Pillar
	//45-Skulls, 46-Tomb Wall, 47-Boost, 48-Sandwich, 49-Bacon, 50-Gunter
	//51-Tart, 52-Potion, 53-Shards, 54-Words, 55-Dust, 56-Power, 57-Spikes
	//58-Shield, 59-Vacuum, 60-Friendship, 61-Power Bracelet, 62-Max Glove, 63-Spray, 64-Nose
	//65-Eye, 66-Pads, 67-Boost, 68-Speed, 69-Sweater, 70-Shades, 71-Phone, 72-Demon
	//73-Swordfish, 74-Hammer, 75-Keytar, 76-Glow, 77-Ax, 78-Spork, 79-Club, 80-Foot
	// '/' create a line break for row alignment purposes, '\(number)' inserts a SmallestString size space
	public static string[] galleryShortNames = new string[]
	{
		"Finn",//0
		"Jake",//1
		"FP",//2
		"LSP",//3
		"J.Baxter",//4
		"Choose",//5
		"Lady",//6
		"Jake Suit",//7
		"Totem",//8
		"F. Wizard",//9
		"Lemongrab",//10
		"Maja",//11
		"Crabbit",//12
		"Guardian",//13
		"Beast",//14
		"Big Skull",//15
		"Chicken",//16
		"Bear",//17
		"Banana",//18
		"Heart",//19
		"Smudge",//20
		"Evil Eye",//21
		"Jelly",//22
		"Mimic",//23
		"P. Bear",//24
		"Crab",//25
		"Goat",//26
		"Bat",//27
		"Goo Skull",//28
		"Log",//29
		"Rock",//30
		"Tree",//31
		"Cane",//32
		"C. Wall",//33
		"Teacup",//34
		"D. Wall",//35
		"Ruins",//36
		"Boat",//37
		"Broccoli",//38
		"Geyser",//39
		"Boulder",//40
		"Cactus",//41
		"Junk",//42
		"Hot Rocks",//43
		"Pillar",//44
		"Skulls",//45
		"T. Wall",//46
		"Boost",//47
		"Sandwich",//48
		"Bacon",//49
		"Gunter",//50
		"Tart",//51
		"Potion",//52
		"Shards",//53
		"Words",//54
		"Dust",//55
		"Power",//56
		"Spikes",//57
		"Shield",//58
		"Vacuum",//59
		"F.Bracelet",//60
		"P.Bracelet",//61
		"Max Glove",//62
		"Spray",//63
		"Nose",//64
		"Wish Eye",//65
		"Pads",//66
		"Boost",//67
		"Speed",//68
		"Sweater",//69
		"Shades",//70
		"Phone",//71
		"D. Sword",//72
		"Swordfish",//73
		"Hammer",//74
		"Keytar",//75
		"Glow",//76
		"Ax",//77
		"Spork",//78
		"Club",//79
		"Foot"//80
	};
	
	// Long names, for the middle of the gallery box
	public static string[] galleryLongNames = new string[]
	{
		"Finn",//0
		"the human",//1
		"Jake",//2
		"the dog",//3
		"Flame",//4
		"Princess",//5
		"Lumpy",//6
		"Space Princess",//7
		"James",//8
		"Baxter",//9
		"Choose",//10
		"Goose",//11
		"Lady ",//12
		"Rainicorn",//13
		"Jake",//14
		"Suit",//15
		"Time ",//16
		"Totem",//17
		"Forest ",//18
		"Wizard",//19
		"Earl ",//20
		"of Lemongrab",//21
		"Maja",//22
		"",//23
		"Crabbit",//24
		"",//25
		"Gumball ",//26
		"Guardian",//27
		"The Beast",//28
		"",//29
		"Giant ",//30
		"Goo Skull",//31
		"Chicken",//32
		"",//33
		"Bear",//34
		"",//35
		"Banana ",//36
		"Guard",//37
		"Candy ",//38
		"Heart",//39
		"Smudge",//40
		"",//41
		"Evil ",//42
		"Eye",//43
		"Jelly ",//44
		"Cube",//45
		"Mimic",//46
		"Monster",//47
		"Party ",//48
		"Bear",//49
		"Crab",//50
		"",//51
		"Goat",//52
		"",//53
		"Bat",//54
		"",//55
		"Goo ",//56
		"Skull",//57
		"Log",//58
		"",//59
		"Rock",//60
		"",//61
		"Tree",//62
		"",//63
		"Candy",//64
		"Cane",//65
		"Candy ",//66
		"Wall",//67
		"Teacup",//68
		"",//69
		"Dungeon ",//70
		"Wall",//71
		"Dungeon ",//72
		"Ruins",//73
		"Boat",//74
		"",//75
		"Broccoli",//76
		"",//77
		"Geyser",//78
		"",//79
		"Lava ",//80
		"Boulder",//81
		"Cactus",//82
		"",//83
		"Swamp ",//84
		"Junk",//85
		"Vapor ",//86
		"Rocks",//87
		"Tomb ",//88
		"Pillar",//89
		"Skull ",//90
		"Pile",//91
		"Tomb ",//92
		"Wall",//93
		"Boost ",//94
		"Pad",//95
		"Sandwich",//96
		"",//97
		"Bacon",//98
		"",//99
		"Gunter",//100
		"",//101
		"Royal",//102
		"Tart",//103
		"Potion",//104
		"",//105
		"Time Shards",//106
		"",//107
		"Kind ",//108
		"Words",//109
		"Dumb ",//110
		"Dust",//111
		"Power ",//112
		"Juice",//113
		"Spiky ",//114
		"Booties",//115
		"Flame",//116
		"Shield",//117
		"Treasure ",//118
		"Vacuum",//119
		"Friendship ",//120
		"Bracelet",//121
		"Power ",//122
		"Bracelet",//123
		"Maximum ",//124
		"Glove",//125
		"Chicken",//126
		"Spray",//127
		"Golden ",//128
		"Nose",//129
		"Wishing ",//130
		"Eye",//131
		"Shoulder ",//132
		"Pads",//133
		"Boost ",//134
		"Juice",//135
		"Speed ",//136
		"Wand",//137
		"Pink",//138
		"Sweater",//139
		"Cool Guy",//140
		"Shades",//141
		"Telephone",//142
		"",//143
		"Demon ",//144
		"Sword",//145
		"Swordfish ",//146
		"Sword",//147
		"Giant ",//148
		"Hammer",//149
		"Keytar ",//150
		"of Hope",//151
		"Glowing ",//152
		"Sword",//153
		"Ax ",//154
		"Bass",//155
		"Aluminum ",//156
		"Spork",//157
		"Club ",//158
		"of Clubbing",//159
		"Kick",//160
		"Stick"//161
	};
	
	// Descriptions
	public static string[] galleryDescriptions = new string[]
	{
		"Just another sweet\ntalkin, good lookin\nadventurer with a\nheart of gold.\n",//0
		"Finn's best friend. He's\nalways up for adventure\n...Unless he's too tired...\nor hungry...\n",//1
		"This spirited maiden is\nprincess and ruler of\nthe Fire Kingdom.\n\n",//2
		"The lovely lady with the\nluscious lumps and a\nsassy attitude.\n\n",//3
		"Whenever someone in\nOoo is feeling down, he \ncomes with his beach \nball and famous attitude\nto cheer them up!",//4
		"He almost always has\neverything you ever\nthought you might need!\n\n",//5
		"Princess Bubblegum's\nbeautiful rainbow steed\nand Jake's very own\nloving wife.\n",//6
		"Jake transforms into an\narmored suit to encase\nFinn in a protective\nfriend cocoon.\n",//7
		"An ancient relic from\nmany lifetimes past. It's\nhard to say what those\neyes might have\nwitnessed.",//8
		"A wizard of questionable\nallegiances. \n\n\n",//9
		"Ruthless and generally \noff-putting. A real D-list.\n\n\n",//10
		"She's one wicked\nsky witch; accompanied \nby her very own\nCrabbit Familiar.\n",//11
		"Maja's loyal companion.\n\n\n\n",//12
		"The guardians of the\nCandy Kingdom and her\nmajesty, Princess\nBubblegum!\n",//13
		"A powerful monster\nnative to the Vapor\nSwamps and feared by \nall those who inhabit it.\n",//14
		"This big mother makes\nits home in the depths of\nthe Vault of Bones.\n\n",//15
		"This little nugget could\nbe your worst enemy or\nyour greatest weapon.\n\n",//16
		"Really just a big soft\nteddy bear in the wrong \nplace, usually, at the \nwrong time.\n",//17
		"Princess Bubblegum's\nmost trustworthy\nchocolate-covered,\nsugar-coated castle \nguardians!",//18
		"The timid and crunchy\ncandy people, each with\nhis or her own lovely\nlove sentiment.\n",//19
		"This gingerbread \nbodyguard is one tough \ncookie! \n\n",//20
		"Look out! These creepy\neyeballs have never lost \na staring contest.\n\n",//21
		"Pretty freaky! Watch out\nfor these sticky blobs.\n\n\n",//22
		"Not your ordinary\ntreasure chest. This \nmonster will mess you \nup big time!\n",//23
		"Once the bass drops,\nthese little bears will \nnever stop!\n\n",//24
		"A giant crab beast from\nthe Vapor Swamps.\n\n\n",//25
		"This little buckaroo is\nchock full of energy...\nDestructive, chaotic \nenergy.\n",//26
		"Don't let their cute\nfaces fool ya. These\nlittle guys are nothing\nbut trouble.\n",//27
		"Spitting slime and \ncausing trouble! They\ncan be a real pain\nunless you're quick on\nyour feet.",//28
		"A big hunk of wood. \nIt might make for\nsome good firewood...\nOr a punching bag!\n",//29
		"It took millions of years\nto form, and only\nseconds to smash!\n\n",//30
		"That's one mighty oak!\nWind up and chop it into\nkindling. \n\n",//31
		"Ten feet of minty\ndanger! \n\n\n",//32
		"A deliciously sturdy wall\nmade from graham \ncrackers, gumdrops, and\nroyal icing.\n",//33
		"One King-sized teacup\njust waiting for some\nsteamy chamomile.\n\n",//34
		"Dungeon walls in your\nway? Charge up and \nknock 'em down!\n\n",//35
		"Remnants of a time long\npast and structures\nsince forgotten.\n\n",//36
		"This boat's no good...\nit's got a big hole in it.\nWhat kind of boat has\nholes?\n",//37
		"A vegetable so large that\nit could very well be\na tree.\n\n",//38
		"A lava spitting orifice.\nIt's really gross.\n\n\n",//39
		"Boulders have been\nhaving it too good for too\nlong! Time to show 'em\nwhat's what!\n",//40
		"These guys have crazy \nhuge spines all over\nthem.\n\n",//41
		"What the junk? Some \nswamp biz you gotta \njump over all the dang\ntime!\n",//42
		"Boiling rocks from the\nVapor Swamps. They're\nfull of steam.\n\n",//43
		"An ancient pillar that\nwas bound to fall at\nsome point. It just\nhappened to pick right\nnow.",//44
		"Your run of the mill\npile of skulls. Like all\npiles of skulls, they're\nfun to punch!\n",//45
		"A crusty old tomb wall\nthat probably has\nspiders and junk\ninside of it.\n",//46
		"A high-speed contraption\nthat's just right for giving\nyou that little extra boost\nyou were looking for.\n",//47
		"A delicious sandwich\nwith soft and fluffy bread,\ncrispy lettuce, and \nfreshly manufactured \norganic tomatoes.",//48
		"Sizzling hot, crispy\nstrips of thick-sliced,\napplewood smoked\nbacon all ready for a\npancake. Hungry yet?",//49
		"The Ice King's most \nloyal henchman.\n\n\n",//50
		"A heavenly slice of\nsweet and creamy tart\ntopped with a ripe red\nberry and filled with\ndecadent berry sauce.",//51
		"A cool and refreshing \ndrink with a sharp cherry\nflavor that is sure to\nquench your every thirst.\n",//52
		"A chunk of time itself,\nmanifested into a physical\nform.\n\n",//53
		"A very kind and \nthoughtfully written letter\nfrom a very good friend.\n\n",//54
		"Dust from the bark of the\nDumb Dust Tree. It's \nknown to make even the\nlargest monsters drowsy\nwhen inhaled.",//55
		"A mysterious concoction\nthat makes your whole\nbody heat up with rage.\nIt's all the rage with\nkids these days.",//56
		"I feel sorry for anyone \nwho gets caught \nunderneath these\nlittle honeys.\n",//57
		"Spit by Flambo himself\nthis shield will keep you\nsafe from all kinds of \ndanger.\n",//58
		"Put this sweetheart on\nand you'll be catching \ntreasure you never even\nknew you wanted!\n",//59
		"Beemo made these\nspecial bracelets for\nFinn and Jake to have as\ngood luck.\n",//60
		"A truly priceless relic\ngiving its wearer much\nquicker power punches.\n\n",//61
		"The ultimate accessory\nfor maximum power\npunch charging!\n\n",//62
		"A fine mist that turns\nany creature it touches\ninto a chicken.\n\n",//63
		"Supposedly this thing is\nlucky but maybe there is\nmore to it than that...\n\n",//64
		"This heirloom holds \nmany mysterious\npowers...\n\n",//65
		"Armor up! Get top-notch\nprotection with these \nmilitary-grade shoulder\npads.\n",//66
		"A very chilly and slightly\ntangy elixir to get those\nlegs moving!\n\n",//67
		"A wizard endowed this\nvery stick with the power\nof speed! More\nspecifically, whoever\nholds it is a bit faster.",//68
		"A pink knit sweater\nmade for Finn by PB\nwith a little heart\nsewn into it.\n",//69
		"Some sharp looking\nshades for the coolest\nguys and gals out there!\n\n",//70
		"Call for backup! Who will\ncome to your rescue? \n\n\n",//71
		"The family sword. It's a\nvery large and\nformidable blade cast\nfrom the blood of the\ndemon Kee-Oth!",//72
		"The sword-like properties\nof the swordfish were\nused to create one \npowerful aquatic weapon!\n",//73
		"A popular choice for \nthose who enjoy \nsmashing things in the \nmost glorious of ways.\n",//74
		"It's a hot pink vessel of \nhope for those who wield\nit, but sonic doom for \nthose in its path.\n",//75
		"This sword possesses\nfantastic slicing powers...  \nAlso, it glows in the dark.\n\n",//76
		"Marcy's mighty battle ax!\nThis deadly instrument\nis nothing to mess\naround with.\n",//77
		"The epitome of ingenius\ndesign. This weapon\nis a spoon AND it's also \na fork.\n",//78
		"Just your good old-\nfashioned, magic beating\nstick.\n\n",//79
		"The foot at the end is\nhandy for kicking your\nenemies' butts!\n\n"//80
	};
	
	// Fun Facts
	public static string[] galleryFacts = new string[]
	{
		"+ The last known\n   human in Ooo.\n+ Has great hair\n+ Just the best hair", //0
		"+ He's 28 years old\n+ He wears invisible\n   pants made of spider\n   silk", //1
		"+ Her emotions are\n   so strong that they\n   could blow up the\n   whole world!", //2
		"+ Always game for\n   some heavy girl talk\n\n", //3
		"+ He knows how to \n   fold his ball into a hat\n+ He's just the \n   greatest!", //4
		"+ He only dresses\n   in the highest fashion\n+ This goose loves \n   to rhyme!", //5
		"+ Jake and Lady \n   make a great viola\n   duet!\n", //6
		"+ Finn can still \n   breath because his \n   face sticks out of \n   Jake's mouth", //7
		"+ Claims to have\n   single-handedly\n   created the first ever\n   leg cramp.", //8
		"+ When the laws of\n   the forest are broken,\n   he will show no\n   mercy!", //9
		"+ No one is sure\n   what really goes on\n   in that lemon shaped\n   mind of his.", //10
		"+ Not very nice at all\n+ She's not even \n   nice to her Crabbit!\n", //11
		"+ He has two forms;\n   a small black \n   rabbit-crow and a\n   human-like form", //12
		"+ They can freeze\n   time!\n\n", //13
		"+ Its tail is divided\n   into two at the end.\n   Pretty weird, huh?\n", //14
		"+ It's like a Goo\n   Skull only big and\n   with chainsaws.\n", //15
		"+ Always getting\n   into trouble\n+ Some like to skip\n   backwards", //16
		"+ He seems to be\n   fine with a bit of\n   roughhousing\n", //17
		"+ Their candy spears\n   don't really stand\n   much of a chance\n   against a punch", //18
		"+ Finn takes no\n   damage from running\n   into these guys\n   accidentally", //19
		"+ Almost as punchy\n   as Finn himself!\n+ Has a bit of a \n   bad temper", //20
		"+ Made up of one \n   eye, some flames,\n   and pure evil\n", //21
		"+ It can see with it's\n   two floating eyes but\n   it can't move more\n   than a few jiggles", //22
		"+The Mimic could \n   take the shape of\n   anything it wants \n", //23
		"+ Each bear has a\n   unique symbol on \n   their bellies that they\n   are born with.", //24
		"+ Will only ever walk\n   side to side\n+ Native to the\n   Vapor Swamps", //25
		"+ Young goats are\n   called kids\n+ This one is a little\n   under a year old", //26
		"+ Naturally very \n   acrobatic flyers\n+ Not a big fan of\n   company", //27
		"+ They are highly\n   combustible\n\n", //28
		"+ Sometimes one\n   might 'sleep like\n   a log'\n", //29
		"+ It does a good job\n   being a rock\n\n", //30
		"+ Some of these \n   trees have been in \n   the forest for\n   hundreds of years", //31
		"+ Some candy canes\n   are candy people, \n   but this one is just a\n   light post", //32
		"+ Made of 100% \n   sugar and sweets\n   just like the rest of\n   Candy Kingdom", //33
		"+ Mainly used for\n   hot chocolate baths\n\n", //34
		"+ Walls like this are\n   strong but can break\n   with a good hit from\n   any weapon", //35
		"+ Ruins like these \n   are only ever found \n   in the underground \n   dungeon", //36
		"+ This kind of boat\n   was fairly common \n   before the Mushroom\n   War", //37
		"+ Healthy for your \n   heart!\n+ Looks like a little\n   tree", //38
		"+ It shoots the\n   monster's acidic\n   juices to help\n   digestion.", //39
		"+ A boulder made\n   from lava!\n+ It dreams of \n   chasing adventurers", //40
		"+ There is no way to\n   break this without\n   some kind of weapon\n", //41
		"+ This obstacle goes\n   all the way across\n   the path\n", //42
		"+ They spout vapor\n   that screw up your\n   vision so keep an\n   eye out", //43
		"+ The Vault is fine\n   without them. They \n   are just for looks\n", //44
		"+ They ended up with\n   more skulls than \n   skeletons so they\n   had to stack them", //45
		"+ Can be broken\n   with a weapon\n+ Looks kind of like\n   a face", //46
		"+ These appear on\n   the path during\n   chase quests\n", //47
		"+ Jake is kind of a \n   sandwich expert\n\n", //48
		"+ Jake would realy\n   appreciate some \n   bacon\n", //49
		"+ The Ice King's\n   best little buddy\n\n", //50
		"+ The most delicious\n   treat in all of Ooo\n\n", //51
		"+ It's cherry flavored!\n\n\n", //52
		"+ It's hard to tell\n   which is from the\n   past or future.\n+ Time is weird.", //53
		"+ Finn will recover\n   health\n+ Possibly written\n   by Flame Princess", //54
		"+ Often used to\n   sabotage opponents\n   before a game of\n   chess.", //55
		"+ This potent juice\n   is made up of the\n   hottest known\n   spices!", //56
		"+ Finn can stomp \n   through tough\n   obstacles\n", //57
		"+ Made out of a wad\n   of firey saliva.\n\n", //58
		"+ Collectables come\n   right to Finn\n+ Battery powered\n", //59
		"+ Jake appears more\n   often\n+ Made with lots of\n   love", //60
		"+ Winding up a\n   punch is faster!\n+ It scales to fit any\n   wrist!", //61
		"+ Power punches\n   travel further and\n   deal more damage!\n+ It's so rad.", //62
		"+ Made out of egg\n   yolk and drumsticks.\n+ Comes in three\n   charming fragrances.", //63
		"+ The Power-up bar\n   fills a bit faster.\n+ Molded from an\n   archaeologist's nose", //64
		"+ It knows every\n   heart's desire.\n+ It's a little bit\n   demonic.", //65
		"+ Finn can take\n   another hit!\n+ Also made from\n   fine tree leather.", //66
		"+ Gives Finn a boost\n   of extra speed.\n+ Is only sold inside\n   Wizard City.", //67
		"+ Multiplies boost\n   pad potency!\n+ It also protects\n   against chafing.", //68
		"+ Offers surprising\n   padding from impacts\n+ It's nice and warm\n", //69
		"+ Friend powers last\n   longer or are\n   more powerful!\n+ You'll be a cool guy.", //70
		"+ Some fancy\n   magic that\n   lets people talk\n   to each other.", //71
		"+ Made from the \n   demon, Kee-Oth's\n   blood\n+ It's a cool sword", //72
		"+ Crafted with strong\n   rare metals and \n   diamonds\n+ Not a real fish", //73
		"+ Cast in the image\n   of two great heroes\n+ Actualy much\n   lighter than it looks", //74
		"+ An actual petrified\n   keytar from a time\n   before the\n   Mushroom War", //75
		"+ Inscribed with\n   ancient runes\n+ Pretty cool sword\n", //76
		"+ Marceline's family\n   heirloom\n+ It was originaly\n   just a battle ax ", //77
		"+ Originally used for\n   eating\n+ Crafted by a giant\n   to eat chunky soup", //78
		"+ Made of sturdy \n   magic oak and fine \n   enchanted steel\n", //79
		"+ It's actually\n   longer than one foot.\n\n" //80
	};
	
	// Quest Protips
	public static string[] galleryTips = new string[]
	{
		"Finn is at his best when he's not\ndying. Try not to get Finn dead. ", //0
		"His ability changes during a boss or\nwhile at low health!", //1
		"Be sure to summon her when you \nwant to see a bunch of stuff on fire!", //2
		"She is a beautiful orchid, you just\nneed to get to know her better.", //3
		"Call James when you're not doing\nso well. He will fix you up right!", //4
		"If you're running low on cash\nChoose Goose can fill your wallet.", //5
		"If Finn is in a sticky spot, it's best to\nlet Lady help with her flying powers.", //6
		"The less abuse the suit takes, the \nlonger Finn can use it!", //7
		"It turns out that manipulating time\ncan come in pretty handy.", //8
		"Finn can easily punch the wizard's \nchickens instead of dodging them.", //9
		"Staying on the move is your\nbest bet.", //10
		"She gets a little carried away with \nlightning. Try to stay on the move!", //11
		"Try ground stomping him while he\nzooms by!", //12
		"Find times between attacks to\nsneak a fast one upside his face!", //13
		"Stay away from that mouth or you\nmight become supper for The Beast", //14
		"See if you can tell where it's about\nto strike by reading its movements.", //15
		"Can be easily punched right back at\nbosses who throw the poor things.", //16
		"Although ferocious in appearance\nthey have no interest in fighting you.", //17
		"They come running up fast so have\na big ol' punch waiting for them!", //18
		"Just an innocent bystander, really.\nYou don't have to worry about them.", //19
		"He packs a punch, so have a bigger\none waiting!", //20
		"Their movement might throw you\nbut just aim for the center.", //21
		"Best to go around but if you're stuck\npunch its guts a bunch!", //22
		"You can always see their peepers\npeekin from inside the chest.", //23
		"Ain't no time for dancing through,\nyou gotta charge punch your way!", //24
		"Keep an eye on his claws.\n", //25
		"You'll want to stay out of his way\nuntil he gets close enough to punch.", //26
		"Watch that swoop and punch when\nher face is clearly in sight!", //27
		"It's possible to punch the skull once\nyou have jumped the goo.", //28
		"Don't get carried away, it's best to\njust jump over and move on.", //29
		"Swords make easy work outta\nobjects like this.", //30
		"Finn can jump but not that high...\n", //31
		"If it comes down to it, Finn can\nalways run around by the hook end.", //32
		"There's no way past but to go over\nor through.", //33
		"It's pretty delicate... A quick jab\noughta do the trick!", //34
		"You could always use the door but\nsmashing is the best!", //35
		"Just like a rock, only complicated.\nIt will still smash the same way!", //36
		"It is advised that you don't use this\nboat. Too many holes. ", //37
		"You can eat it steamed or raw.\nHowever you like it best!", //38
		"Best to avoid unless you want \nmonster secretions on you.", //39
		"They come up fast! Be on the \nlookout while inside monsters.", //40
		"Don't punch unless you want great\nbig spikes all in your hand.", //41
		"Jump that junk man! Jump it! Unless\nyou can break it... That might work", //42
		"Punching these is a whole mess of\ntrouble. Better to avoid altogether.", //43
		"Don't stand under shaky pillars! \nIt's not safe.", //44
		"Ain't no brains left so punching this\nis no probs!", //45
		"You could try using the door or\nusing a battle axe. It's your call.", //46
		"Run off of as many of these as you\ncan to gain speed!", //47
		"Try adding honey mustard for some\nof that sweet spice!", //48
		"If you are into good tasting things,\nadd some maple brown sugar!", //49
		"Give his tum tum a rub for\ngood luck.", //50
		"Probably goes well with ice cream\nThere's a real good chance.", //51
		"These aren't magic, but the cherry\nflave is delicious.", //52
		"Collect a bunch to somehow\nunlock extra portals!", //53
		"Nice to pick up if you tend to\nget beat down a lot.", //54
		"Makes the next Rescue quest\na breeze!", //55
		"A good choice if you need a quick\nfix of destructive power.", //56
		"You can smash stuff you couldn't\nsmash before by stomping on it!", //57
		"This will give you an extra chance\nthe next time Finn gets busted up.", //58
		"Makes collectable quests a\nbreeze!", //59
		"Feeling lonely? Need a good friend\nby your side? Bring this along!", //60
		"Charge your punch up in no time\nwith this and never skip a beat!", //61
		"Charged punches will take down\nbosses in fewer hits!", //62
		"It's probably a pretty bad idea if you\nhave a real fear of chickens.", //63
		"It seems like you gain more gold\nwhen you are rocking this bling.", //64
		"A handy choice if you're going for\na long run!", //65
		"You'll instantly get an extra heart\nthe moment you slap these on.", //66
		"This also makes you invincible!\nTry to break lots of things.", //67
		"You'll be able to catch up to\nchase baddies in no time!", //68
		"Friends will be real happy to see \nyou all snuggled up in that sweater.", //69
		"Friends are really trying to impress\nyou now!", //70
		"It can be good to go for a friend\nability that you're fond of.", //71
		"It's probably bad news if it breaks so\ntake good care of it", //72
		"Should be left in the freezer when \nit's not being used.", //73
		"Careful not to drop it on yo toe!\n", //74
		"Don't be discouraged if you don't get\nit right away. Takes lots of practice", //75
		"Great for use at night!\n", //76
		"If Marceline catches you using her\nbass, she will kill you!", //77
		"Pointy side out.\n", //78
		"Hold it closer to the head if it's too\nhard to swing for you.", //79
		"Would make for a good walking\nstick if Finn were super old."//80
	};
	
	/// <summary>
	/// Holds 42 entries of cutscene dialogue, index 0 to 41, in story order and grouped by the
	/// comments into scenes, so each scene is a contiguous index range. The opening runs 0 to 16
	/// and the 25%, 50%, 75% and 100% beats are 18, 19 to 21, 22 and 23, followed by 24 to 25, 26
	/// to 27, 28 to 34, 35 to 38 and 39 to 41. Each entry puts the speaker's name and a colon on
	/// its own line, then up to three lines of speech, padded with trailing \n when shorter. In
	/// index 2, for example, "Huh?" is followed by two \n. The speaker is shown as ??? until index
	/// 8 gives a name.
	/// </summary>
	public static string[] cinematicText = new string[]
	{
		//Punch totem intro		
		"Finn:\nWhoa, what's going on over there?\nBetter check it out!\n",  //0
		"???:\nNo, no, nohoho! You fool!!\n\n",  //1		
		"Finn:\nHuh?\n\n", //2		
		"???:\nNooo! Do you realize what you've done?!\n\n",  //3		
		"Finn:\nWhat? Do I know you?\n\n",  //4		
		"???:\nYou struck me, and shattered me into\npieces!\n",  //5		
		"Finn:\nOh, I was just punchin' you because you're \nan evil dude. What's the probs?\n",  //6		
		"???:\nFOOLISH HUMAN!\nI'm not a bad guy! I'm...\n",  //7		
		"Time Totem:\nThe Time Totem!\n\n",  //8		
		"Finn:\n...You sure? You look pretty evil.\n\n",  //9		
		"Time Totem:\nWell, I'm not! In fact, I'm the living  \nembodiment of all heroic deeds in Ooo. By \ndestroying me, you wiped them all out!", //10		
		"Time Totem:\nThe entire time stream is all tangled up  \nnow! You must set it right, human boy.\n",  //11		
		"Time Totem:\nGather Time Shards to rebuild history.\nThen find what is left of my broken, \n mangled body and put me back together!",  //12		
		"Time Totem:\nIf you don't, life as you know it will never\nhave existed and chaos will rule this poor\nhelpless world you call your home!",  //13		
		"Finn:\nYeahhhh, I still think you're evil.\n\n",  //14		
		"Time Totem:\nI can see the future! You already told me\nyou would do it in the future so you have\nto do it!",  //15		
		"Time Totem:\nTrust me. Time and its mysteries are \nvery... mysterious to normal  humans.  \nNow GO!", //16

		//Ready to go
		"Finn:\nTime's not so bad. I can do it.\nSit tight TT!\n",  //17

		//25%
		"Time Totem:\nAh, yes! Splendid work! I'm starting to feel\nmore powerful already!\n",  //18

		//50%
		"Time Totem:\nCan you feel it?! Can you feel it, human?!\nYes, yes! \n", //19	
		"Finn:\nUh, I feel a little itchy.\n\n",  //20		
		"Time Totem:\nYes, time can sometimes be itchy.\n\n",  //21	

		//75%
		"Time Totem:\nNOW GO! Find the rest of me\nbefore it is too late!\n",  //22

		//100%
		"Time Totem:\nExcellent! I'm beginning to feel like my old\nself again! \n",  //23

		//Touching them
		"Time Totem:\nAND SOON I WILL BE POWERFUL\nENOUGH T-\n...",  //24		
		"Time Totem:\nI-I, uh... YES, great! Good stuff, my lad.\n\n", //25

		//Career in finding
		"Finn:\nIt's getting pretty weird out there, man.\nYou sure we're fixing the time stream?\n",  //26		
		"Time Totem:\nYup, definitely working!\n\n",  //27

		//Career where found + Goblin ToD reveal
		"Time Totem:\nExcellent, EXCELLENT!\nI'm finally back to my all-powerful form!\nNow I can continue to fulfill my dest-",  //28		
		"Finn:\nIt still seems like the world is all junked up\nI don't think it fixed anything.\n",  //29	
		"Time Totem:\nOh no, it's fine.\n\n",  //30		
		"Finn:\nOh, well-\n\n",  //31		
		"Time Totem:\nYeah, no. Everything's all right!\nWell, I suppose there are a few spots here\nand there that need some fixin but overall...", //32
		"Time Totem:\nLooks like everything worked out all right \nin the end.\n",  //33		
		"Time Totem:\nHeh heh! Yes, not too bad...\n\n",  //34		
		
		//After defeating Fire Wizard and BMO
		"Finn:\nDude, I don't have to be a master of time\nand space to see nothing changed!\n",  //35		
		"Time Totem:\nOkay, okay! Putting me back together\ndidn't solve time. I don't really know what\nthat was all about...",  //36		
		"Time Totem:\nIt just felt so weird being all busted up!\n\n",//37		
		"Finn:\nWell get ready to feel that same feeling\nagain you butt liar!\n",  //38

		//BMO plugged in card text
		"Time Totem:\nWAIT, HUMAN!\nBefore you do anything stupid!\n",  //39		
		"Time Totem:\nNow that I'm whole again, you can take me\nwith you! And perhaps together, we will get \nthe world out of this...", //40
		"Time Totem:\nTIME TANGLE.\n\n" //41
	};
	
	// Quest Types
	// 0-Quest number 1-Collect 2-Chase 3-Delivery 4-Rescue 5-Showdown
	public static string[] questTypes = new string[]
	{
		"QUEST #",//0
		"COLLECT!",//1
		"CHASE!",//2
		"DELIVER!",//3
		"RESCUE!",//4
		"SHOWDOWN!"//5
	};
	
	/// <summary>
	/// Holds 55 entries, index 0 to 54: role titles and a closing rights notice, with every other
	/// entry an empty string. The 15 titles sit at indices 2, 5, 8, 14, 17, 20, 25, 28, 32, 36, 39,
	/// 42, 45, 48 and 51, so two to five empty entries fall between titles. Indices 0 and 1 are
	/// empty, and the notice is the last entry, 54, after two more empties. Unlike most arrays in
	/// this class, these entries carry no index comments. Inserting or removing a line here shifts
	/// every later title without any visible marker, and counting from the top is the only way to
	/// find an index.
	/// </summary>
	public static string[] credits = new string[]
	{
		"",
		"",
		"Creative Dictator",
		"",
		"",
		"Good Drawer",
		"",
		"",
		"Musical Chairman",
		"",
		"",
		"",
		"",
		"",
		"Big Time Producer",
		"",
		"",
		"Cool Guy Writer",
		"",
		"",
		"Pretty Voices",
		"",
		"",
		"",
		"",
		"Testing Taskmaster",
		"",
		"",
		"Gamma Testers",
		"",
		"",
		"",
		"Productiony Folk ",
		"",
		"",
		"",
		"Localizer",
		"",
		"",
		"Another Producer",
		"",
		"",
		"Partnership Guru",
		"",
		"",
		"Level 12 Strategy Wizard",
		"",
		"",
		"Chief Gaming Officer",
		"",
		"",
		"The  Veep",
		"",
		"",
		"TIME TANGLE and all related characters and elements are tradmarks of and © Cartoon Network"
	};
	
	// More mishmash text. 0-Start Questing, 1-Book, 2-Options, 3-Credits, 4-More, 5-Gallery, 6-Cheevos, 7-Highscores, 8-Whatevs
	// 9-Tilt controls, 10-Touch, 11-Voices on, 12-Voices off, 13-Language, 14-Rate, 15-Privacy Policy, 16-Terms of Use
	// 17-Cleared 18-Paused! 19-Resume 20-Bad Keep Playing 21-Playing 22-Quit 23-Stop 24-Playing
	// 25-Save 26-Save and Exit 27-Exit without Saving 28-Complete 29-Complete(part 2) 30-Speed up 31-Total:
	// 32-High Score 33-New Best! 34-Results  35-Win! 36-Lose! 37-Select a Power-Up! 38-Steps 39-Completed 40-Quests
	// 41-done 42-Stats 43-Quests Cleared: 44-Steps Taken: 45-Things Punched: 46-Time Played: 47-Cutscenes 48-Hints
	// 49-Yep, 50-Nope, 51-Go!, 52-Back, 53-OK, 54-Play Again, 55-Practice, 56-Map, 57-Quit, 58-Continue
	// 59-Tap me!, 60-No Damage 61-Best Time 62-Time to Beat 63-Friends 64-Villains 65-Baddies 66-Environmental 67-Items 68-Gear 69-Weapons
	// 70-Fun Facts, 71-ProTip, 72-Not Evil 73-Itchy Time 74-Definately Working 75-Junked Up 76-Really quit playing?, 77-New item in Gallery! 78-NICE! 79-MISS! 80-Loading...
	public static string[] miscMenu = new string[]
	{
		"START QUESTING!",//0
		"BOOK",//1
		"OPTIONS",//2
		"CREDITS",//3
		"MORE",//4
		"Gallery",//5
		"Cheevos",//6
		"Highscores",//7
		"Whatevs",//8
		"CONTROLS: TILT",//9
		"CONTROLS: TOUCH",//10
		"VOICES: ON",//11
		"VOICES: OFF",//12
		"LANGUAGE",//13
		"RATE",//14
		"PRIVACY POLICY",//15
		"TERMS OF USE",//16
		"CLEARED!",//17
		"It's Paused!",//18
		"Resume",//19
		"KEEP",//20
		"Playing",//21
		"Quit",//22
		"STOP",//23
		"Playing",//24
		"Save",//25
		"Save and Exit",//26
		"Exit without Saving",//27
		"QUEST",//28
		"COMPLETE",//29
		"SPEED UP",//30
		"Total:",//31
		"HIGH SCORE",//32
		"NEW BEST!",//33
		"Results  ",//34
		"WIN!",//35
		"LOSE!",//36
		"Select a Power-Up!",//37
		"Steps",//38
		"Completed",//39
		"Quests",//40
		"DONE",//41
		"Stats",//42
		"Quests Cleared:",//43
		"Steps Taken:",//44
		"Things Punched:",//45
		"Time Played:",//46
		"Cutscenes",//47
		"Hints",//48
		"YEP",//49
		"NOPE",//50
		"GO!",//51
		"BACK",//52
		"OK",//53
		"PLAY AGAIN",//54
		"PRACTICE",//55
		"MAP",//56
		"QUIT",//57
		"CONTINUE",//58
		"Tap me!",//59
		"No Damage",//60
		"Best Time",//61
		"Time to Beat",//62
		"Friends",//63
		"Villains",//64
		"Baddies",//65
		"Environmental",//66
		"Items",//67
		"Gear",//68
		"Weapons",//69
		"FUN FACTS",//70
		"PROTIP:",//71
		"Not Evil",//72
		"Itchy Time",//73
		"Definitely Working",//74
		"Junked Up",//75
		"Really quit playing?",//76
		"New item\nin Gallery!",//77
		"NICE!",//78
		"MISS" ,//79
		"Loading"//80
	};
}
