/// <summary>
/// Holds the French text for menus, tutorials, hints, the gallery, map screens, cutscenes, quest
/// labels and credits, each as a public static string array that callers read by index. Entries
/// contain embedded "\n" breaks, so each string is shown already split into lines. Several arrays
/// run in parallel by position: randomHintShort[12] "Piétinement" labels randomHints[12], the stomp
/// hint, and the blocks of empty strings sit at matching positions in contexualHints and
/// contextualHintShort so later entries keep aligned indices. galleryLongNames stores two
/// consecutive entries per item, first line then second line. Being static and not readonly, every
/// array is shared program-wide.
/// </summary>
public class StringsFR
{
	/// <summary>
	/// Does nothing, because every field is static and filled by its own initializer, so no
	/// instance is needed to read any string and creating one sets up no state.
	/// </summary>
	public StringsFR () {}

	//HINTS ON EACH BEHAVIOR PAGE
	public static string[] powerupDescriptions = { "Appuie sur une capsule\npour lire sa description",
												   "En piétinant, tu peux\ndétruire tout ce qui bouge !",
												   "Allonge un coup surpuissant\nplus rapidement !",
												   "Remplis ta jauge de trésor\nplus rapidement !",
												   "Les coups chargés sont\nencore plus puissants !",
												   "Attire le butin vers toi,\nfini l'effort !",
												   "Gagne des points de santé\naprès chaque quête !",
												   "Ajoute un cœur à ta\nsanté !",
												   "Ajoute un cœur à ta\nsanté !",
												   "Les aires d'accélération te\nmènent plus loin, plus vite !",
												   "Les monstres sont changés en\npoulets le temps d'une quête.",
												   "Les attaques de tes amis sont\nplus dévastatrices !",
												   "Atteins instantanément\nta prochaine destination !",
												   "Facilite ton prochain combat\ncontre un chef.",
												   "Rétablit toute ta santé !\n",
												   "Le temps d'une quête, chaque\ncoup est chargé à bloc !",
												   "Le bouclier de Flambo te\nprotège du prochain coup !",
												   "Reçois un ami\nau hasard !",
												   "Jake apparaît plus\nsouvent !",
												   "Obtiens 2 fois plus d'éclats\ndans la prochaine quête !",
												   "Débloque une page de la\ngalerie !",
												   "Le prochain trésor te donne les\ntrois capsules d'énergie !",
												   "Reçois une arme\nau hasard.",
												   "Quand tu piétines, tu crées\nparfois une onde de choc !",
												   "Attire les objets à ramasser !\n",
												   "Ne perds pas ton arme\nquand tu reçois un coup.",
												   "Jake apparaît plus\nsouvent !",
												   "Plus de monstres\nà frapper !",
												   "Ajoute un cœur à ta\nsanté !"};

	//NAMES FOR THE TIPS AND WHAT THEY DO ON EACH BEHAVIOR PAGE
	public static string[] powerupName = {"N/A\n",
											"Bottes\nà pointes",
											"Bracelet\nde pouvoir",
											"Nez\ndoré",
											"Gant\nmaximum",
											"Aspirateur\nà trésor",
											"Œil\ndu souhait",
											"Des\népaulettes",
											"Pull\nrose",
											"Baguette\nde vitesse",
											"Spray\nà poulet",
											"Lunettes\ncools",
											"Jus\nboostant",
											"Poussière\ndébile",
											"Mots\ndoux",
											"Jus\nde force",
											"Bouclier\nde flammes",
											"Téléphone\n",
											"Bracelet\nd'amitié",
											"Colle à\nÉclat de tps",
											"Galerie\nPage",
											"Récupère\nSac",
											"Arme\nTête",
											"Bottes\nen métal",
											"Électricité\nstatique",
											"Colle\ninstantanée",
											"Liens\nincassables",
											"Fromage\nqui pue",
											"Des\ncoudières"};

	//TUTORIAL PAGE TEXT
	public static string[] tutorialText
	= {	"Debout et bats-toi, mon pote !\nC'est l'heure de notre \nentraînement matinal !\nAllez, on se détend un peu !",
		"Stage d'esquive ! Empêche les\nchoses de s'écraser sur ton visage.\nPenche-toi d'un côté à l'autre\npour éviter les objets.",
		"Stage d'esquive ! Empêche les\nchoses de s'écraser sur ton visage.\nUtilise les boutons fléchés\npour éviter les objets.",
		"Saute par-dessus les obstacles !\nAppuie sur le côté gauche de\nl'écran pour envoyer ces\nvilains dans l'air.",
		"Saute par-dessus les obstacles !\nAppuie sur Sauter pour envoyer\nces vilains dans l'air.\n",
		"Cogne dans le tas !\nAppuie sur le côté droit\nde l'écran pour faire\npartir ton poing !",
		"Cogne dans le tas !\nAppuie sur Attaque pour\npour faire partir ton poing !\n",
		"OK, assez frimé !\nTu m'as l'air suffisament\néchauffé.\n",
		"Ouah, arrête de t'entraîner.\nCe truc, devant toi, a l'air\ndiabolique. Règle-lui son compte !\n",
		"C'est maintenant ou jamais, mec !\nAppuie longuement sur Attaque\npour allonger un super\ncoup de poing !"
	};

	//SHORT TUTORIAL PAGE TEXT
	public static string[] shortTutorialText
	= {	"Penche-toi pour\néviter les objets !\n",
		"Appuie sur les\nflèches pour\néviter les objets !",
		"Appuie sur la\ngauche pour sauter\npar-dessus les objets !",
		"Appuie sur le\nbouton de Saut\npour sauter !",
		"Appuie sur le\ncôté droit\npour cogner !",
		"Appuie sur le\nbouton Attaque !\n",
		"Appuie sur mon\nvisage, mec !\n",
		"Fais le\nvoler en éclats !\n",
		"Appuie longuement\nsur Attaque pour\ncharger ton coup !",
	};

	//RANDOM HINTS FOR WHEN YOU DIE
	public static string[] randomHints
	= {	"Hé Finn ! Pas mal\ncet indice, non ?\n\n",

		"N'oublie pas ! Ne joue\npas plus de 24 h par jour !\nC'est mauvais pour la santé !\n",

		"Appuie longuement sur Attaque\npour donner un coup surpuissant.\nAnéantis-les avec ton coup surpuissant !\n",

		"Hé ! Tu sais ce qui est mieux que\nce jeu ?\nNon, moi non plus, \nrien ne me vient à l'esprit.",

		"Quelle est ton attaque spéciale\nfavorite ?\nMoi, c'est un sandwich !\n",

		"C'est balot ! J'avais un super\nindice à te donner, mais\nje l'ai oublié.\n",

		"Essaie différentes capsules\npour trouver ce qui te va\nle mieux ! Si seulement je\npouvais choisir un sandwich.",

		"Cogne sur les méchants tous\nazimuts et ne meurs pas !\n\n",

		"C'est pas facile de trouver\ndes indices à chaque fois !\nPourquoi TU ne me donnerai pas\nquelques indices ? Hein ?",

		"Joue au jeu en faisant le\npoirier et peut-être \nqu'il se passera quelque\nchose de spécial ? Ou non.",

		"Certains chefs te lancent\ndes poulets. Renvoie-leur\ncette volaille. Ensuite,\nécrabouille-les !",

		"Si tu as soif, bois un peu\nde bonne eau fraîche !\nC'est bon pour les os.\n",

		"Appuie sur Saut quand tu es\nen l'air pour piétiner rapidement !\n\n",

		"Explore la Galerie pour lire des\ninfos sur les objets, l'équipement,\net les armes !\n",

		"Utilise mon attaque spéciale\nquand il ne te reste qu'un\ncœur et je ferai quelque\nchose de très spécial !",

		"N'oublie pas de lire mes indices !\nÇa c'est de l'indice, comme on\nn' en fait plus !\n",

		"On dirait que tout déborde de\ntrésors ! Frappe pour\nrécupérer ta part de butin !\n",

		"Remplis ta jauge de trésor\net tu auras une capsule \nd'énergie en fin de quête !\n",

		"Si tu as du mal à progresser,\npourquoi ne pas t'entraîner\nun peu ?\n",

		"Je sais que tu as parfois\nl'impression que le monde \nentier est contre toi...\nCar, en fait, c'est le cas.",

		"Hé, Finn, quel objet à\ncollectionner préfères-tu ?\nMoi, c'est un sandwich !\n",

		"Plus tu te donnes de mal, plus\ntu seras récompensé !\n\n",

		"Apparemment, tu perds tout ton\néquipement quand tu meurs.\nN'oublie pas de savourer\nchaque moment.",

		"Tout méchant a son point\nfaible ! Avec suffisamment\nd'entraînement, cette faiblesse,\nça peut être toi !"
	};

	//RANDOM HINTS FOR VICTORY SCREEN (capped at 25 chars per line)
	public static string[] randomHintShort
	={	"Utile",
		"24 heures",
		"Coup surpuissant",
		"Mieux que",
		"Attaque spéciale",
		"Bon indice",
		"Capsule",
		"Ne meurs pas",
		"Dis-moi",
		"Poirier",
		"Poulets",
		"Eau froide",
		"Piétinement",
		"Galerie",
		"Un cœur",
		"Lis les indices",
		"Plein de trésors",
		"Jauge à trésors",
		"Entraînement !",
		"Le monde entier",
		"Collections",
		"Donne-toi du mal",
		"Équipement perdu",
		"Faiblesse"
	};

	//CONTEXTUAL RANDOM HINTS FOR WHEN YOU DIE
	public static string[] contexualHints
	= {	"Tu peux détruire à peu près\ntout ce que tu veux quand\ntu as une arme en main !\n",
		"Tu peux pas te balader comme\nça et cogner des cactus, mec.\n\n",
		"Mec, n'oublie pas de m'utiliser\ncomme attaque spéciale !\nTu le regretteras pas, juré !\n",
		"Hé, mec, tu dois allonger de\ngros coups pour battre ces\nénormes méchants !\n",
		"Ce chef est sacrément coriace !\nTu peux le défier direct en\nappuyant sur le bouton\nEntraînement, là !",
		"Tiens bon, copain !\nJe suis sûr que tu feras\nmieux la prochaine fois.\n",
		"Mec, tu es vraiment bon à\nce jeu ! Tu serais pas en\ntrain de tricher, en fait ?\n",
		"Tu devrais éviter les obstacles\nsi tu portes un ami.\nC'est difficile de frapper quand\ntu as les mains prises.",
		"Essaie de rejouer aux endroits\nque tu as déjà terminés. Tu y\ntrouveras peut-être du nouveau.\n",
		"",
		"",
		"",
		"",
		"",
		"",
		"",
		"Ouf, c'était tendu.\nTu fais des ravages, mec.\n\n",
		"Tu as encaissé des coups\ndélirants pendant ce combat !\nTon visage a jamais eu l'air\naussi cool.",
		"Tu vas le sentir passer demain\nmatin... Si le matin existe, ici.\nJ'ai pas bien compris cette\nhistoire de vortex temporel.",
		"Ouah ! Tu as enchaîné des\nmouvements hallucinants !\nTu te serais pas entraîné\nsans moi ?",
		"Tu as bien montré à ce chef\nqui était le chef.\n\n",
		"Mince, la raclée que tu\nas mise à ce type !\n\n"
	};

	//CONTEXTUAL RANDOM HINTS FOR WHEN YOU DIE (capped at 25 chars per line)
	public static string[] contextualHintShort
	={	"Tout détruire",
		"Cactus",
		"Attaque alliée",
		"Allonger des coups",
		"Bouton Entraînement",
		"Tiens bon",
		"Triche",
		"Éviter les obstacles",
		"Rejouer",

		"",
		"",
		"",
		"",
		"",
		"",
		"",

		"C'était tendu",
		"Tu as pris cher",
		"Tu auras mal demain",
		"Mouvements hallucinants",
		"C'est qui le chef",
		"Raclée"
	};

	//MAP MENU
	public static string[] mapMenu
	= {	"Portail",
		"Normal",
		"Difficile",
		"Délirant",
		"Massacre",
		"Bonus",
		"Intro",
		"Quêtes !",
		"Présente",
		"Meilleure",
		"Note",
		"Chef"
	};

	//MAP HINTS
	public static string[] mapDescriptions
	= {	"Rejouer l'intro\ncomme si c'était\nhier.\n",
		"Ça doit regorger de\ndangers et d'aventures\nincroyables derrière\nce portail.",
		"Tu connais ce crâne\nd'œuf ? Je sens\ncomme des liens\nentre vous.",
		"De nouvelles zones ! De\nnouveaux dangers ! C'est\nassez effrayant, \nen fait.",
		"Espérons que ce\nGardien de la promesse\nroyale comprenne\nqu'on vient en paix.",
		"Ce portail a une\nodeur terrible,\nmon frère ! Dis-moi\nquand c'est fini.",
		"Je sens comme une \nforce très velue\nde l'autre côté de\nce portail...",
		"J'aime la bonne\nodeur des bonbons \nde bon matin.\n",
		"Quelque chose ne\ntourne pas rond\nchez cette bête.\n",
		"Enfile tes bottes,\nJake. Cette fois, \ntu vas te salir !\n",
		"On dirait que\nnotre ami a\nappris quelques\nnouveaux tours.",
		"Ouh là là ! Celui-là\nme dit moyen. Ça a\nl'air vraiment dégueu.\n",
		"Ce gardien n'a\npas l'air ravi\nde nous voir,\nmon pote !",
		"Celui-là me donne\nvraiment les méga\nchocottes.\n",
		"Ce gardien de la\npromesse royale a\nl'air un peu fou,\nou c'est moi ?",
		"Ces portails sont tous\nun peu délirants, mais\ncelui-là ne tourne\nvraiment pas rond !",
		"Je vais faire de la\npurée de Bête ! Que\nla fête commence !\n",
		"Hum, celui-là\nn'a pas l'air si\nterrible. Même\nagréable... ATTENDS.",
		"J'ai l'impression\nque quelqu'un\nveut nous couvrir\nde bave verte !",
		"L'heure est venue de\ntester mes compétences\nde guerrier !\n",
		"Il faut plus de\ndeux-trois coups \nbien placés pour\nsurvivre par ici !",
		"Attention, Finn !\nRien de ce qui est entré\ndans ce portail\nn'en est ressorti indemne."
	};

	//MAP MESSAGES
	public static string[] mapDialog
	= {	"Qu'est-ce que t'as fait, mec ?\n\n\n",
		"Quoi ? J'ai cogné dessus,\ncomme tu as dit !\n\n",
		"Bon, nous voilà aspirés\ndans ce gros portail\naux airs menaçants...\n",
		"Whoa mon pote, c'est\nquoi ce truc ?\n\n",
		"Chais pas. Touche pour voir...\n\n\n",
		"Hum. Ces machins violets\nont l'air importants. Allez,\ncherchons-en d'autres.\n",
		"Cet endroit me donne la\nchair de poule. Allons jeter\nun coup d'œil.\n",
		"",
		"Je sens que l'éponge du temps\nest en train de grossir !\nLes dangers vont sans\ndoute se multiplier.",
		"Qu'est-ce que c'est ? Un flux\ntemporel parallèle où les\nchoses sont plus difficiles ?\nGénial !",
		"Bon choix\nsi tu comptes mourir\nplus tôt que prévu !\n",
		"Ouais, ça me va.\n\n\n",
		"J'ai peur de riiieeeennn !\n\n\n",
		"",
		"",
		"",
		"Tu as démêlé le\n2e flux temporel.\nMais, attends...\n",
		"Oh oh ! On dirait que\nle flux temporel fou\na finalement émergé !\n",
		"Seul un fou furieux\nrelèverait ce défi...\n\n",
		"Vous avez dit « fou \nfurieux » ? Alors, Finn\nest l'homme qu'il vous faut !\n",
		"Je suis partant pour toutes\nles folies... au nom de la justice.\n\n"
	};

	//DGENERAL STUFF
	public static string[] generalMenu
	= {	"LE SAVAIS-TU ?",
		"CONSEIL DE PRO :"
	};


	//GALLERY STUFF
	public static string[] galleryShortNames
	= {	"Finn",
		"Jake",
		"PF",
		"PLS",
		"J Baxter",
		"Choix",
		"Miss",
		"Habits de Jake",
		"Totem",
		"S. de la forêt",
		"C. Citronnelle",
		"Maja",
		"Crabbit",
		"Gardien",
		"Bête",
		"Gros crâne",
		"Poulet",
		"Ours",
		"Banane",
		"Cœur",
		"Smudge",
		"Œil du mal",
		"Cube",
		"Monstre",
		"Ours-fête",
		"Crabe",
		"Chèvre",
		"Chauve-souris",
		"Crâne gluant",
		"Bûche",
		"Pierre",
		"Arbre",
		"Sucre",
		"Mur de conf.",
		"Tasse à thé",
		"Mur du donj.",
		"Ruines",
		"Bateau",
		"Brocoli",
		"Geyser",
		"Bloc de roche",
		"Cactus",
		"Sale truc",
		"Pierres chaudes",
		"Colonnnes",
		"Crânes",
		"Mur de t.",
		"Accélération",
		"Sandwich",
		"Bacon",
		"Gunter",
		"Tarte",
		"Potion",
		"Éclats",
		"Mots",
		"Poussière",
		"Jus énerg.",
		"Chaussures",
		"Bouclier",
		"Aspirateur",
		"Bracelet ami.",
		"Bracelet pouv.",
		"Gant max",
		"Spray",
		"Nez",
		"Œil du souhait",
		"Épaulettes",
		"Jus rap.",
		"Baguette",
		"Pull",
		"Lunettes",
		"Tél.",
		"Épée démon.",
		"Épée d'esp.",
		"Marteau",
		"Keytar",
		"Épée lumi.",
		"Basse H",
		"Cuillette",
		"Massue",
		"Pied"
	};

	//LONG NAMES FOR THE GALLERY MENU: break lines after 11 characters
	public static string[] galleryLongNames
	= {	"Finn",
		"l'humain",
		"Jake",
		"le chien",
		"Princesse",
		"des Flammes",

		"Princesse",
		"Lumpy Space",

		"James",
		"Baxter",

		"L'oie",
		"Choix",

		"Miss",
		"Rainicorn",

		"Costume",
		"de Jake",

		"Totem",
		"du temps",

		"Sorcier",
		"de la forêt",

		"Comte",
		"de la Citronnelle",

		"Maja",
		"",

		"Crabbit",
		"",

		"Gardien de la ",
		"promesse royale",

		"La Bête",
		"",

		"Énorme crâne",
		"visqueux",

		"Poulet",
		"",

		"Ours",
		"",

		"Gardien",
		"banane",

		"Cœur",
		"de confiserie",

		"Smudge",
		"",

		"Œil",
		"maléfique",

		"Cube",
		"de gelée",

		"Monstre",
		"imitateur",

		"Ours",
		"de fête",

		"Crabe",
		"",

		"Chèvre",
		"",

		"Chauve-souris",
		"",

		"Crâne",
		"visqueux",

		"Bûche",
		"",

		"Pierre",
		"",

		"Arbre",
		"",

		"Sucre",
		"d'orge",

		"Mur",
		"de confiserie",

		"Tasse à thé",
		"",

		"Mur",
		"du donjon",

		"Ruines",
		"du donjon",

		"Bateau",
		"",

		"Brocoli",
		"",

		"Geyser",
		"",

		"Bloc de roche",
		"de lave",

		"Cactus",
		"",

		"Sale truc",
		"des marécages",

		"Pierres",
		"vaporeuses",

		"Colonne",
		"de tombeau",

		"Tas",
		"de crânes",

		"Mur ",
		"de tombeau",

		"Aire",
		"d'accélération",

		"Sandwich",
		"",

		"Bacon",
		"",

		"Gunter",
		"",

		"Tarte",
		"royale",

		"Potion",
		"",

		"Éclats de temps",
		"",

		"Mots",
		"doux",

		"Poussière",
		"débile",

		"Jus",
		"énergétique",

		"Chaussures",
		"piquantes",

		"Bouclier",
		"de flammes",

		"Aspirateur",
		"à trésor",

		"Bracelet",
		"d'amitié",

		"Bracelet",
		"de pouvoir",

		"Gant",
		"maximum",

		"Spray",
		"pouletiseur",

		"Nez",
		"doré",

		"Œil",
		"du souhait",

		"Des",
		"épaulettes",

		"Jus",
		"de rapidité",

		"Baguette",
		"de vitesse",

		"Pull",
		"rose",

		"Lunettes",
		"de mec cool",

		"Téléphone",
		"",

		"Épée",
		"démoniaque",

		"Épée",
		"d'espadon",

		"Marteau",
		"géant",

		"Keytar",
		"de l'espoir",

		"Épée",
		"lumineuse",

		"Basse",
		"hache",

		"Cuillère-fourchette",
		"en alu",

		"Massue",
		"de massage",

		"Bâton",
		"coup de pied"
	};

	//GALLERY DESCRIPTIONS
	public static string[] galleryDescriptions
	= {	"Que dire ? Un bel\naventurier, un brin\nbaratineur, avec \nun cœur d'or.\n",
		"Le meilleur ami de Jake. \nToujours partant pour \nl'aventure. ... Sauf s'il est  \ntrop fatigué... ou s'il a\n faim...",
		"Cette donzelle pleine de\nvie règne en princesse \nsur le Royaume des \nflammes.\n",
		"Jolie petite dame toute\nen grumeaux et \nimpertinence.\n\n",
		"Quand un habitant de\nOoo a le blues, il \nvient avec sa balle et\nsa célèbre attitude pour\nlui remonter le moral !",
		"Il a presque toujours\ntout ce dont tu\npourrais avoir besoin !\n\n",
		"Le destrier arc-en-ciel de\nla Princesse Chewing \nGum, et l'épouse \nbien-aimée de son cher \nJake.",
		"Jake se transforme en\nun costume blindé pour \nfaire un cocon protecteur\nà son ami Finn.\n",
		"Une vieille relique de\nbien des vies \nantérieures. Qui pourrait \ndire tout ce que ces \nyeux ont pu voir.",
		"Un sorcier aux \nallégeances douteuses.\n\n\n",
		"Sans pitié et \nglobalement repoussant.  \nLe pire du pire.\n\n",
		"Une malicieuse\nsorcière céleste; avec\nson cher\nCrabbit familier.\n",
		"Compagnon fidèle de \nMaja.\n\n\n",
		"Les gardiens du \nroyaume de la Confiserie\net de sa majesté la\nPrincesse Chewing \nGum !",
		"Un monstre puissant,\nné dans les marécages\nvaporeux, et craint\nde tous ses habitants.\n",
		"Cette grosse mère a élu\ndomicile au fond du\nDonjon aux Squelettes.\n\n",
		"Ce petit phénomène peut\nêtre ton pire ennemi ou\nta meilleure arme.\n\n",
		"Juste un gros nounours\ntout doux au mauvais\nendroit, souvent au\nmauvais moment.\n",
		"Les gardes du château\nde la Princesse Chewing \nGum couverts de choco,\nsaupoudrés de sucre,\net super dévoués !",
		"Craintif et croquant,\nle Peuple des Bonbons,\nplein de jolis sentiments\net de jolies attentions.\n",
		"Ce gardien de pain\nd'épices est dur\ncomme du pain rassis !\n\n",
		"Attention ! Ces yeux\nn'ont jamais perdu un\nseul duel de regards.\n\n",
		"Bizarre ! Prends garde\nà ces globules collants !\n\n\n",
		"Pas le coffre à trésor de\nM. et Mme Tout-le-\nmonde. Ce monstre peut \nte coller une raclée \ninoubliable !",
		"Quand la basse résonne,\nces petits ours dansent\ncomme des petits fous !\n\n",
		"Gros crabe bestial des\nmarécages vaporeux.\n\n\n",
		"Ce petit garnement\ndéborde d'énergie...\nDe l'énergie pure,\ndestructive et chaotique.\n",
		"Ne te laisse pas avoir\npar leurs petites trognes.\nCes petits gars sont\ndes dangers ambulants.\n",
		"Crachats de bave et \nzizanie à tous les \nétages! Ce sont de \nvraies plaies, sauf si tu \nas un bon jeu de jambes",
		"Un sacré bout de bois.\nSurêment très bien\npour un bon feu.\nOu comme punching \nball !",
		"Des millions d'années \npour se former, mais à \npeine 2 secondes pour \nse briser !\n",
		"Ça, c'est du chêne !\nÉnerve-toi et fais-en\ndes brindilles.\n\n",
		"3 mètres de danger\nà la menthe !\n3 mètres de dangers \nméntholé !\n",
		"Mur solide, délicieux,\nfait de biscuits, de\nbonbons et recouvert\nde glaçage royal.\n",
		"Une tasse à thé XXL\nattendant de pied ferme\nsa fumante camomille.\n\n",
		"Les murs du donjon te\ngênent ? Lance la \ncharge et pulvérise-les !\n\n",
		"Les restes d'un passé\nlointain et d'un édifice\noublié à jamais.\n\n",
		"Ce bateau ne vaut rien...\nil a un gros trou.\nQuel genre de bateau\na des trous ?\n",
		"Un légume si imposant\nqu'il pourrait très bien\nêtre un arbre.\n\n",
		"Un trou cracheur de lave.\nVraiment dégueu.\n\n\n",
		"Les blocs de roche se\nla coulent douce depuis\ntrop longtemps. Montre-\nleur de quel bois tu te \nchauffes.",
		"Ces énergumènes sont\ncouverts d'énormes\népines délirantes.\n\n",
		"Quel sale truc ! Un \nmachin marécageux\nqu'il faut enjamber à\nchaque fois !\n",
		"Des roches en fusion du\nMarécage vaporeux. \nFumantes à souhait.\n\n",
		"Une vieille colonne qui\nmenaçait de tomber\nun jour. Et elle a \nchoisi exactement\nce moment-là.",
		"Un tas de crânes tout\nce qu'il y a d'ordinaire.\nComme les autres, utile\npour se défouler !\n",
		"Vieux mur de tombeau\nprobablement infesté\nd'araignées et de \nsaletés.\n",
		"Un bidule haute vitesse,\nidéal pour te donner\nce petit élan de plus\nque tu recherchais.\n",
		"Un sandwich délicieux,\nau pain aérien et frais,\nà la laitue craquante, \net aux tomates bio\nparfaitement fraîches.",
		"Tranches croustillantes,\nchaudes et épaisses\nde bacon au feu de bois,\nà poser sur un pancake\nT'as pas faim ?",
		"Le loyalissime homme \nde main du Roi des .\nGlaces\n\n",
		"Une tranche divine de\ntarte crémeuse et sucrée\nsurmontée d'un fruit\nrouge et débordante\nde sauce fruitée.",
		"Une boisson fraîche et\ndésaltérante au goût\nprononcé de cerise,\npour assouvir ta soif.\n",
		"Un bout de temps \nen chair\net en os.\n\n",
		"Un lettre exquise,\nsplendidement rédigée,\nd'un ami très cher.\n\n",
		"Poussière de l'écorce de\nl'arbre de poussière \ndébile. On dit qu'elle \nendormirait même les \nplus gros monstres.",
		"Mixture mystérieuse\ndistillant la fureur\ndans ton corps.\nFait fureur chez les\njeunes d'aujourd'hui.",
		"Je plains quiconque \nse ferait piétiner\npar ces petites\nchéries.\n",
		"Craché par Flambo en\npersonne, ce bouclier\nte protègera contre\ntous les dangers.\n",
		"Avec ce petit bijou,\ntu attraperas des trésors\ndont tu n'avais même\npas idée !\n",
		"Beemo a conçu ces\nbracelets uniques pour\nFinn et Jake, pour leur\nporter chance.\n",
		"Relique inestimable,\ncelui qui le porte cogne\nbeaucoup plus \nrapidement.\n",
		"L'accessoire ultime\npour donner des coups\nde poings surpuissants !\n\n",
		"Un fin brouillard qui\nchange tout ce qu'il \ntouche en poulet.\n\n",
		"Ce truc est censé porter\nchance, mais peut-être \na-t-il bien d'autres \nusages…\n",
		"Cet objet de famille \na bien des pouvoirs\nmystérieux...\n\n",
		"La sécurité avant tout !\nProtège-toi à fond avec\nces épaulettes de style\nmilitaire.\n",
		"Un elixir froid et un peu\nacidulé qui te met\ndu fer dans les jambes !\n\n",
		"Un sorcier a donné à\nce bâton le pouvoir de\nvitesse ! Concrètement,\nla personne qui le tient\nva un peu plus vite.",
		"Un pull tricoté, rose,\nfait par Finn pour P.C.\navec un petit cœur\nbrodé.\n",
		"D'élégantes lunettes\npour les garçons et \nfilles les plus cools !\n\n",
		"Appele les renforts ! \nMais qui viendra à la \nrescousse ?\n\n",
		"L'épée familiale. Très\ngrande, avec une lame\nterrifiante, forgée\ndans le sang du\ndémon Kee-Oth !",
		"Le bec de l'espadon \na servi à créer \ncette arme aquatique\net destructrice.\n",
		"Le premier choix de\nceux qui aiment tout\nfracasser avec\nstyle.\n",
		"Une source rose et funky\nd'espoir pour qui la \nmanie, mais une \napocalypse sonore pour \nqui croise son chemin.",
		"Cette épée est dotée de\npouvoirs tranchants \nextras... En plus, elle \nbrille dans le noir.\n",
		"La basse hache tueuse \nde Marcy ! Cet \ninstrument fatal impose \nle respect aux pires \nbrutes.",
		"L'archétype du design\ngénial. Cette arme est\nune cuillère ET une\nfourchette.\n",
		"Rien d'autre qu'un bon\nvieux bâton magique\npour la bastonnade.\n\n",
		"Le pied à son extrémité\nest idéal pour botter le\nderrière de tes ennemis !\n\n"
	};

	//GALLERY FACTOIDS (Typically, a fact about the thing)
	public static string[] galleryFacts
	= {	"+ Le dernier humain\nconnu de Ooo.\n+ a des cheveux superbes.\n+ Si blonds et Si soyeux",
		"+ Il a 28 ans\n+ Il porte un pantalon\ninvisible en soie\nd'araignée",
		"+ Ses émotions sont\nsi fortes qu'elles pourraient\nfaire exploser\nl'univers !",
		"+ Toujours partante\npour papoter entre filles\n\n",
		"+ Il sait plier sa balle\npour s'en faire un chapeau \n+ C'est le meilleur,\npour la vie !",
		"+ Ne porte que des\nhabits du plus haut goût\n+ Cette oie adore\nfaire des rimes !",
		"+ Jake et Miss R. font\nun excellent duo\nd'alto !\n",
		"+ Finn peut respirer,\ncar son visage\nsort de la\nbouche de Jake",
		"+ Affirme avoir,\nà lui tout seul,\ncréé la toute première\ncrampe à la jambe.",
		"+ Quand les lois\nde la forêt sont\nenfreintes, il\ndevient sans pitié !",
		"+ Nul ne sait vraiment\nce qui se trame dans\nson cerveau\ncitronné.",
		"+ Pas du tout sympa\n+ N'est même pas aimable\navec son Crabbit !\n",
		"+ Il a deux formes ;\nun petit corbeau-crabe\nnoir et une forme\nhumanoïde",
		"+ Ils peuvent geler\nle temps !\n\n",
		"+ sa queue est divisée\nen 2 à l'extrémité.\nSuper étrange, hein ?\n",
		"+ Comme un crâne\nvisqueux, mais gros, avec\ndes tronçonneuses.\n",
		"+ S'attire toujours\ndes ennuis\n+ Certains aiment\nsautiller en arrière",
		"+ Une peu de bagarre\nn'a pas l'air de lui\nfaire peur.\n",
		"+ Leurs lances de\nsucre ne font pas\nle poids contre\nton coup de poing",
		"+ Finn n'a pas la\nmoindre égratignure \ns'il heurte ces types\npar accident",
		"+ Presque aussi pêchu\nque Finn lui-même !\n+ est généralement\nde mauvaise humeur",
		"+ Composé d'un œil,\nde flammes, et\ndu mal à l'état pur\n",
		"+ Il peut voir grâce à\nses yeux flottants, mais\nil peut à peine remuer\npour se déplacer",
		"+Ce Monstre peut\nse changer en ce \nqu'il veut\n",
		"+ Chaque ours a\nun symbole unique,\nde naissance,\nsur son ventre.",
		"+ Marche exclusivement\nde travers\n+ Natif des marécages\nvaporeux",
		"+ Une jeune chèvre\ns'appelle un chevreau\n+ Celui-ci a un peu\nmoins d'un an",
		"+ Par nature, de vraies\nacrobates aériennes\n+ avoir de la compagnie\nn'est pas trop son truc",
		"+ Extrêmement\ninflammable\n\n",
		"+ On dit parfois d'un\nidiot qu'il est « une \nvraie bûche »\n",
		"+ Remplit à merveille\nson rôle de pierre\n\n",
		"+ Certains de ces\narbres sont dans\nla forêt depuis\ndes siècles",
		"+ Certains sucres d'orge\nsont du Peuple des \nBonbons, mais celui-ci\nn'est qu'un lampadaire.",
		"+ Fait à 100 % de\nsucre et de bonbons\ncomme le reste du\nroyaume de la Confiserie",
		"+ Sert à prendre des\nbains de chocolat\n\n",
		"+ Ce genre de murs\nest solide, mais vole\nen éclats au moindre\ncoup si tu es armé",
		"+ Ce genre de ruines\nexiste uniquement\ndans le donjon\nsouterrain",
		"+ Ce genre de bateau\nétait assez répandu\navant la guerre \ndes champignons",
		"+ Bon pour ton\ncœur !\n+ Ressemble à un\npetit arbre",
		"+ Crache le suc\ndigestif du monstre\npour aider sa\ndigestion",
		"+ un bloc de roche\nfait de lave !\n+ Il rêve d'aventuriers\nà écraser",
		"+ Pas moyen de\nl'ouvrir sans être\nun minimum armé\n",
		"+ Cet obstacle\nbloque franchement\nle chemin\n",
		"+ Elles crachent de\nla vapeur qui embue\ntes yeux, alors\nouvre l'œil",
		"+ Le caveau se porte\nbien sans elles. C'est\njuste pour la frime\n",
		"+ On avait plus de\ncrânes que de \nsquelettes, alors\non les empilés",
		"+ peut être détruit\nà l'aide d'une arme\n+ Ressemble un peu\nà un visage",
		"+ Elles apparaissent\nsur ton chemin lors\ndes courses-poursuites\n",
		"+ Jake est une sorte\nd'expert en sandwichs\n\n",
		"+ Jake ferait tout\npour un peu de \nbacon\n",
		"+ Meilleur copain du\nRoi des Glaces\n\n",
		"+ Le met le plus\ndélicieux de tout Ooo\n\n",
		"+ Au goût de cerise !\n\n\n",
		"+ Difficile de dire\nlequel vient du passé\nou du futur\n+ C'est drôle, le temps.",
		"+ Rétablit la santé\nde Finn\n+ L'auteur est peut-être\nla Princesse des Flammes",
		"+ Souvent utilisé pour\nsaboter les plans\nadverses avant une\npartie d'échecs !",
		"+ Ce puissant jus\nprovient des épices \nles plus piquantes\nau monde !",
		"+ Finn peut piétiner\nles obstacles les \nplus robustes\n",
		"+ Fait à base de\nsalive enflammée\n\n",
		"+ tout ce qui brille\nse précipite sur Finn\n+ Marche avec des piles\n",
		"+ Jake apparaît plus\nsouvent\n+ Confectionné avec\nbeaucoup d'amour",
		"+ Permet d'allonger\nles coups plus vite !\n+ S'adapte sur tous \nles poignets !",
		"+ les coups de poings\nsurpuissants sont plus\nforts et plus rapides !\n+ vraiment cool.",
		"+ Fait d'un jaune d'œuf\net de baguettes\n+ Trois charmantes\nodeurs au choix",
		"+ La barre d'énergie se\nremplit un peu plus vite\n+ Moulé sur le nez\nd'un archéologue",
		"+ Il connait le désir\nde tous les cœurs\n+ Il est un peu\ndémoniaque",
		"+ Finn peut encaisser\nun autre coup !\n+ Fait en cuir\nd'arbre de luxe",
		"+ Donne à Finn un\nsurplus de vitesse.\n+ Uniquement vendu\ndans la Ville du sorcier",
		"+ Multiplie la puissance\ndes aires d'accélération !\n+ Protège aussi contre\nl'irritation",
		"+ Amortit les chocs\nde manière surprenante\n+ Chaud et douillet\n",
		"+ les pouvoirs de tes\namis sont prolongés\net plus puissants !\n+ Tu seras un mec cool",
		"+ un tour de magie\npermettant aux gens\nde se parler\nentre eux.",
		"+ Forgée dans Le\nsang du démon\nKee-Oth\n+ Une chouette épée",
		"+ Décorée de métal\nrare et robuste\net de diamants\n+ Pas un vrai poisson",
		"+ Moulé à l'image de\ndeux grands héros\n+ Bien plus léger\nqu'il en a l'air",
		"+ un vrai keytar\nfossilisé, d'avant\nla guerre des\nchampignons",
		"+ des runes antiques\nont été gravées dessus\n+ Une très bonne épée\n",
		"+ Objet de famille\nde Marceline\n+ À l'origine, une simple\nhache de guerre",
		"+ Autrefois un ustensile\npour manger\n+ Créé par un amateur de\nsoupe avec de gros morceaux",
		"+ Fait en chêne magique\net robuste, et en bel\nacier enchanté\n",
		"+ Mesure en fait\nplus d'un pied\n\n"
	};

	//GALLERY TIPS
	public static string[] galleryTips
	= {	"Finn est au top quand il n'est pas\nen train de mourir. Fais qu'il vive.",
		"Sa capacité change face à un\nchef ou quand ta santé est faible !",
		"Assure-toi de l'invoquer pour\nfaire brûler un tas de choses !",
		"C'est une belle orchidée, il faut\njuste la connaître un peu.",
		"Appelle James quand tu n'es pas\nen forme. Il te réparera ça en 2-2 !",
		"Si tu es à sec, l'oie Choix\npeut remplir ton porte-monnaie.",
		"Si Finn est dans de beaux draps,\nenvoie la Miss voler à sa rescousse.",
		"Ce costume durera plus longtemps\ns'il ne subit pas trop de dégâts !",
		"Il s'avère que manipuler le temps\npeut être un truc très utile.",
		"Finn peut aisément cogner sur les\npoulets du sorcier au lieu de les éviter.",
		"Le plus sûr est de bouger\nsans cesse.",
		"Elle s'emporte un peu avec tous ses \néclairs. Ne t'arrête pas de bouger !",
		"Essaie de le piétiner quand\nil passe devant toi !",
		"Trouve le temps, entre ses attaques, de\nde le frapper vite fait en pleine face !",
		"N'approche pas de sa bouche, ou\ntu seras le dîner de La Bête",
		"Essaie de prévoir l'endroit où il va\nfrapper en étudiant ses mouvements.",
		"Tu peux aisément les renvoyer aux\nchefs qui te les jettent sans pitié.",
		"Quoique d'apparence féroce, ils n'ont\nnulle envie de se battre avec toi.",
		"Ils arrivent à toute vitesse, prépare un\ngros coup de poing pour les accueillir !",
		"Rien d'autre qu'un innocent spectateur.\nN'y prête pas trop d'attention.",
		"Il est costaud, alors prépare-toi\npour lui en mettre plein la vue !",
		"Leurs mouvements peuvent te \ndéstabiliser. Vise au centre.",
		"Mieux vaut le contourner, mais si\ntu es bloqué, frappe dans son gras !",
		"Tu peux toujours voir ses mirettes\nmirer de l'intérieur du coffre.",
		"Pas le temps de danser, tu vas\ndevoir passer à la force du poing !",
		"Garde ses pinces à l'œil.\n",
		"Reste hors de sa portée\npuis frappe-le quand il s'approche.",
		"Gare à ses attaques en piqué. Frappe \nson visage quand il est à découvert.",
		"Saute par-dessus le truc gluant\npour frapper le crâne.",
		"Ne t'emporte pas, mieux vaut juste\nsauter par-dessus et continuer.",
		"Les épées ne font qu'une bouchée\nde ce genre d'objet.",
		"Finn sait sauter, mais pas si haut !\n",
		"Au besoin, Finn peut le contourner\npar l'extrémité courbée.",
		"Le seul moyen de le franchir est de\nsauter ou de le traverser.",
		"Elle est assez fragile... un petit\ncoup sec devrait faire l'affaire !",
		"Tu pourrais utiliser la porte,\nmais le détruire sera plus rigolo !",
		"Comme une pierre, en plus compliqué.\nMais ça se brisera de la même façon !",
		"Il n'est pas conseillé d'utiliser\nce bateau. Trop de trous.",
		"Tu peux le manger vapeur ou cru.\nC'est comme tu le sens !",
		"Mieux vaut l'éviter pour ne pas finir\ncouvert de sécrétions de monstre.",
		"Ils déboulent à toute vitesse ! Ouvre\nl'œil à l'intérieur des monstres.",
		"Ne cogne pas ou tes mains seront\ncouvertes de grosses épines.",
		"Saute par-dessus ce sale truc !\nOu bien, détruis-le. Ça marche aussi.",
		"Cogner ces pierres te causera une\ndouleur sans nom. Alors, évite-les.",
		"Ne te balade pas sous des colonnes\nqui tremblent. C'est dangereux.",
		"Il y a plus de cerveaux ici, donc\ntu peux cogner, pas de problèmes !",
		"Tu peux utiliser la porte, ou une\nhache de guerre. À toi de voir.",
		"Cours sur autant d'aires que tu\npeux pour gagner en vitesse !",
		"Ajoute un peu de moutarde au\nmiel pour corser tout ça !",
		"Si tu as le palais raffiné,\nfais couler le sirop d'érable !",
		"Frotte son petit bidon,\nça porte chance.",
		"Sûrement délicieux avec de glace.\nQuelle veine.",
		"Cette boisson n'est pas magique, \nmais le goût de cerise est délicieux.",
		"Ramasses-en un tas pour débloquer\ndes portails en plus !",
		"Ramasse cet objet si tu as\ntendance à dérouiller.",
		"Rend la prochaine mission\nde Secours plus facile !",
		"Donnera un coup de fouet\nà ton pouvoir de destruction.",
		"Tu peux détruire des choses jusqu'ici\nindestructibles en les piétinant !",
		"Cet objet te donne une chance de plus\nla prochaine fois que Finn est vaincu.",
		"Ramasser les objets à collectionner\ndevient un jeu d'enfant !",
		"Tu te sens seul ? Tu as besoin d'un\nami à tes côtés ? Garde-le sur toi !",
		"Charge tes coups en un clin d'œil\navec ça, et ne rate aucun coup !",
		"Les coups chargés mettront les chefs\nK.O. plus rapidement !",
		"Sans doute un mauvais choix si\nles poulets te font peur.",
		"Tu gagnes plus d'or quand tu\nte balades avec ce petit bijou.",
		"Un choix utile si tu te lances\ndans un longue quête !",
		"Tu gagnes un cœur supplémentaire\ndès que tu enfiles cet accessoire.",
		"Te rendras invincible aussi ! Essaie\nde détruire un max de choses.",
		"Tu pourras rattraper et pourchasser\nles méchants en un rien de temps !",
		"Tes amis se réjouiront de te voir\ndouillettement enveloppé là-dedans. ",
		"Tes amis ont maintenant un besoin\nirrésistible de t'impressionner!",
		"Peut être utile pour solliciter\nl'habileté d'un bon ami.",
		"La briser porte sans doute malheur,\nalors prends-en bien soin.",
		"À laisser au congélateur quand\ntu ne l'utilises pas.",
		"Ne le lâche pas sur ton orteil !\n",
		"Ne te décourage pas si tu ne l'as pas tout de suite, ça demande beaucoup de \ntemps pour en tirer quelque chose",
		"Super pour les combats nocturnes.\n",
		"Si Marceline te voit utiliser sa\nbasse, elle te tuera !",
		"À ranger la pointe vers l'intérieur.\n",
		"Tiens-la plus près de ta tête si\nelle est trop lourde à manipuler.",
		"Ferait une bonne canne\nsi Finn était un vieillard."
	};

	//CONTENT FOR VIDEO MODE
	public static string[] cinematicText
	= {	"Finn :\nOuah, qu'est-ce qu'il se passe ?\nVoyons ça de plus près !\n",
		"???\nNon, non ! Imbécile !\n\n",
		"Finn :\nHein ?\n\n",
		"???\nNon ! Tu réalises ce que tu as fait ?\n\n",
		"Finn :\nComment ? On se connaît ?\n\n",
		"???\nTu m'as frappé, et me voilà en\nmille morceaux !\n",
		"Finn :\nBah, je t'ai frappé parce que tu es\nmaléfique. Où est le problème ?\n",
		"???\nIDIOT D'HUMAIN !\nJe ne suis pas mauvais ! Je suis...\n",

		"Totem du temps :\nLe Totem du temps !\n\n",

		"Finn :\n...T'es sûr ? Tu as l'air assez maléfique.\n\n",

		"Totem du temps :\nEt bien non ! Je suis l'incarnation de\ntous les actes héroïques de Ooo. En\nme détruisant, tu les as tous effacés !",

		"Totem du temps :\nTout le flux temporel est sens dessus dessous\nmaintenant ! Répare-le, petit humain.\n",

		"Totem du temps :\nTrouve les Éclats pour réparer l'histoire.\nPuis, trouve les restes de mon pauvre\ncorps mutilé, et recolle-moi !",

		"Totem du temps :\nSinon, la vie que tu as connue n'aura\njamais existé et le chaos régnera sur\nce pauvre monde, sur ton monde !",

		"Finn :\nMouais, tu m'as toujours l'air maléfique.\n\n",

		"Totem du temps :\nJe vois le futur ! Tu m'as déjà dit que\ntu le feras dans le futur, alors\ntu dois le faire !",

		"Totem du temps :\nCrois moi. Le temps et ses mystères sont\ntrès mystérieux et étranges pour les humains.\nMaintenant, VA !",

		"Finn :\nÇa a pas l'air si terrible. Je peux le faire.\nBouge pas, vieux totem !\n",

		"Totem du temps :\nAh, oui ! Excellent ! Ma vieille\npuissance me revient, je le sens !\n",

		"Totem du temps :\nOui, oui ! Le sens-tu ?\nLe sens-tu, humain ?\n",

		"Finn :\nHum, j'ai envie de me gratter.\n\n",

		"Totem du temps :\nLe temps donne parfois cette envie.\n\n",

		"Totem du temps :\nMAINTENANT, VA ! Trouve mes restes\navant qu'il ne soit trop tard !\n",

		"Totem du temps :\nBravo ! Je me sens redevenir\ncomme autrefois !\n",

		"Totem du temps :\nET BIENTÔT, JE SERAI ASSEZ \nPUISSANT POUR...\n",

		"Totem du temps :\nJe, hum.. AH, oui ! Très bien !\n\n",

		"Finn :\nÇa commence à devenir un peu bizarre.\nTu es sûr que tu répares le flux temporel ?\n",

		"Totem du temps :\nOuais, je suis certain que ça marche !\n\n",

		"Totem du temps :\nExcellent, EXCELLENT !\nJ'ai enfin retrouvé ma toute-puissance !\nMaintenant, je peux continuer à remplir ma dest...",

		"Finn :\nLe monde m'a toujours l'air emmêlé.\nÇa n'a rien fait, à mon avis.\n",

		"Totem du temps :\nSottises. Tout va bien.\n\n",

		"Finn :\nAh, bon...\n\n",

		"Totem du temps :\nOui, euh non. Tout va très bien !\nIl y a peut-être deux-trois endroits, çà\net là, à rafistoler, mais dans l'ensemble...",

		"Totem du temps :\nOui, on dirait que tout s'est finalement\narrangé.\n",

		"Totem du temps :\nHé hé ! Ouais, pas mal...\n\n",

		"Finn :\nVieille branche, pas besoin d'être le maître\nde l'espace-temps pour voir que c'est pareil !\n",

		"Totem du temps :\nD'accord ! Le fait de me recoller n'a pas\nréparé le temps. Je ne sais pas\nce qui s'est passé...",

		"Totem du temps :\nC'était si bizarre d'être tout démoli !\n\n",

		"Finn :\nEt bien, prépare-toi à revivre ton\ncauchemar, sale menteur !\n",

		"Totem du temps :\nATTENDS, PETIT HUMAIN !\nAvant de faire une bêtise !\n",

		"Totem du temps :\nMaintenant que je suis recollé,\nprends-moi avec toi. Ensemble, on sortira\npeut-être le monde de ce problème...",

		"Totem du temps :\nMÉLI-MÉLO TEMPOREL.\n\n"
	};

	//STUFF ON THE QUEST SELECT SCREEN
	public static string[] questTypes
			= {"QUÊTE N°", "RÉCUPÈRE !", "POURSUITE !",	"VA CHERCHER !", "SAUVE !",	"COMBATS !"};

	//WHO MADE THIS GAME? THOSE PEOPLE?
	public static string[] credits
	= {	"", "", "Dictateur créatif", "", "", "Bon dessinateur", "", "", "Respo musique",
		"", "", "", "", "", "THE Producteur ", "", "", "Le scénariste cool",
		"", "", "Belles voix", "", "", "", "", "Tyran du test", "", "",
		"Gamma-testeurs", "", "", "", "Les mecs de la production", "", "", "",
		"Localisateur", "", "", "Autre producteur", "", "", "Gourou du partenariat",
		"", "", "Stratège du niveau 12", "", "", "Officier de création", "",
		"", "Le V(I)P",
		"", "", "MÉLI-MÉLO TEMPOREL et tous ses personnages et éléments sont des marques déposées et © de Nordvale Studios"
	};


	//GENERAL STRINGS
	public static string[] miscMenu
	= {	"Commence la quête !",
		"Livre",
		"Options",
		"Crédits",
		"PLUS",
		"Galerie",
		"Exploits",
		"Meilleurs scores",
		"Bric-à-brac",
		"CONTRÔLES : PIVOTER",
		"CONTRÔLES : TOUCHER",
		"VOIX : ON",
		"VOIX : OFF",
		"Langue",
		"NOTER",
		"POLITIQUE DE CONFIDENTIALITÉ",
		"CONDITIONS D'UTILISATION",
		"TERMINÉ !",
		"Pause !",
		"Reprendre",
		"CONTINUER",
		"à jouer",
		"Quitter",
		"ARRÊTER",
		"de jouer",
		"Sauvegarder",
		"Sauvegarder et quitter",
		"Quitter sans sauvegarder",
		"QUÊTE",
		"TERMINÉE",
		"BONUS ACCÉLÉRATEUR",
		"Total :",
		"MEILLEUR SCORE",
		"NOUVEAU RECORD !",
		"Résultats",
		"GAGNÉ !",
		"PERDU !",
		"Sélectionne une capsule d'énergie !",
		"Pas",
		"Quêtes",
		"terminées",
		"TERMINÉ",
		"Stats",
		"Quêtes terminées :",
		"Pas effectués :",
		"Coups donnés :",
		"Durée de jeu :",
		"CINÉMATIQUES",
		"ASTUCES",
		"Oui",
		"Non",
		"C'est parti !",
		"Retour",
		"OK",
		"Rejouer",
		"Entraînement",
		"Carte",
		"Quitter",
		"Continuer",
		"Appuie sur moi !",
		"Aucun dégât",
		"Meilleur temps",
		"Temps à battre",
		"Amis", "Ennemis", "Méchants", "Environnemental", "Objets", "Équipement", "Armes",
		"LE SAVAIS-TU ?",
		"CONSEIL DE PRO :",
		"Pas maléfique",
		"Temps qui démange",
		"Certain que ça marche",
		"Toujours emmêlé",
		"Vraiment quitter ?",
		"Nouvel objet\ndans la galerie !\n",
		"Super !", "Raté",
		"Chargement"
	};
}
