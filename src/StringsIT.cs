/*
 * Holds the game's Italian text as public static string arrays: power-up names and descriptions,
 * tutorial prompts, hints with short titles, map-screen labels and dialogue, gallery names,
 * descriptions, facts and tips, cutscene lines, quest labels, credits and menu labels. There are
 * no methods, so the arrays get their contents only from field initializers, and nothing in this
 * class reads them. Related arrays share a length, so one index fits both: 29 power-ups, 24 random
 * hints, 22 contextual hints, and 81 entries in each gallery table except galleryLongNames, which
 * has 162. Line breaks are written as \n inside the strings.
 */
using System;

/// <summary>
/// Every member is a public static String[] with an initializer. Each array therefore exists once
/// for the whole program and is built before its first use, so no instance is needed to reach the
/// text. String is System.String, which is why the using directive above stays. None of the fields
/// is readonly. Assigning a new array, or overwriting an element, changes what every later reader
/// sees. Inserting or removing an entry moves every later index in that array.
/// </summary>
public class StringsIT {
	/// <summary>
	/// Twenty-nine descriptions, each with exactly one \n, so each splits into an upper and a lower
	/// line. Entry 0 is a prompt to tap a power-up, not a description, so real items start at index
	/// 1. The array is as long as powerupName and matches it by position. Index 1 describes boots
	/// that smash anything, and powerupName[1] is the studded boots. Index 2 is about charging a
	/// punch faster, and powerupName[2] is the energy bracelet. Some text repeats (indices 18 and
	/// 26 are identical), so a string cannot identify its index. New items go into both arrays at
	/// the same position.
	/// </summary>
	public static String[] powerupDescriptions = new String[] {"Tocca un potenziamento per\nvisualizzarne la descrizione.",
														 "Queste calzature possono\ndistruggere qualunque cosa!",
														 "Carica un pugno pugnace\npiù rapidamente!",
														 "Ricarica il tesorometro\npiù in fretta!",
													 
														 "I pugni caricati sono\nsuper potenti!",
														 "Attira il bottino, per cui\ntu non devi far nulla!",
														 "Recupera le energie\ndopo ogni missione!",
														 "Aggiungono un cuore\nalla tua resistenza!",
														 
														 
														 "Aggiunge un cuore\nalla tua resistenza!",
														 "Le rampe di accelerazione ti\nlanciano più lontano più in fretta!",
														 "Tutti i mostri sono trasformati\nin polli per una missione.",
														 "Gli attacchi amici sono\npiù efficaci!",
														 
														 "Raggiungi all'istante la tua\ndestinazione successiva!",
														 "Rende più facile il prossimo\nscontro con il boss. ",
														 "Ripristina tutta la resistenza perduta!\n",
														 
														 "Per una missione tutti i pugni\nsono caricati!",
														 "Lo scudo di Flambo ti protegge\ndal prossimo colpo!",
														 "Ricevi un amico\na caso!",
													 
														 "Jake compare\npiù spesso!",
														 "Beccati doppie schegge\nalla prossima missione!",
														 "Sblocca una pagina\ndalla galleria!",
														 "Il prossimo tesoro ti da\ntutti e tre i potenziamenti!",
														 "Ricevi un'arma\na caso.",
														 
														 "Un pestone può talvolta\ncreare un'onda d'urto!",
														 "Calamita gli oggetti raccoglibili!\n",
														 "Quando ricevi un danno\nnon mollare l'arma.",
														 "Jake compare\npiù spesso!",
														 
														 "Compariranno più mostri\nper lo scazzottamento.",
														 "Aggiungono un cuore\nalla tua resistenza!"
														 };
														 
	/// <summary>
	/// Names for the same 29 positions as powerupDescriptions, each split into two lines by exactly
	/// one \n. One-word names end in \n or in \n followed by a space, as in "Telefono\n" and
	/// "Aspiratesori\n ", so splitting on the break always yields two parts. Index 0 is N/A, which
	/// lines up with the tap prompt at index 0 of the descriptions. Long words are either broken
	/// with a hyphen across the line break ("Desider-\nocchio") or shortened with a period
	/// ("velocizz.", "acceler.").
	/// </summary>
	public static String[] powerupName = new String[] {			"N/A\n", 
														 "Scarponi\nborchiati",
														 "Bracciale\nenergetico",
														 "Naso\ndorato",
													 
														 "Guanto\nmassimo",
														 "Aspiratesori\n ",
														 "Desider-\nocchio",
														 "Spalline\nimbottite",
														 
														 "Maglione\nrosa",
														 "Bacchetta \nvelocizz.",
														 "Spray\npolliz.",
														 "Occhiali\nda duro",
														
														 "Spremuta\nacceler.",
														 "Tonto-\npolvere",
														 "Parole\ngentili",
														 
														 "Succo\nattiva-p.",
														 "Scudo \nfiammante",
														 "Telefono\n",
														 
														 "Bracciale\namicizia",
														 "Scheggia temp.\nGiuntatrice", 
														 "Galleria\nPagina",
														 
														 "Afferra\nBorsa",
														 "Arma\nTesta", 
														 "Scarponcini\nmetallici",
														 
														 "Elettricità\nstatica", 
														 "Supercolla\n ", 
														 "Legami\nindistruttibili", 
														 
														 "Formaggio\npuzzone", 
														 "Gomitiere\n "};
														 
	/// <summary>
	/// Ten tutorial prompts, each with exactly three \n and so four lines. Shorter prompts end in
	/// empty lines, or in a line holding one space, to reach that count. After the greeting at
	/// index 0, three steps come in pairs worded for two control schemes. Index 1 says to tilt the
	/// device and index 2 to use arrow buttons. Indices 3 and 4 cover jumping by tapping the left
	/// of the screen or by a jump control. Indices 5 and 6 do the same for punching on the right
	/// side or with a punch button. Index 9 teaches tap-and-hold to charge a punch.
	/// </summary>
	public static String[] tutorialText = new String[] {"Dacci dentro, amico!\nÈ ora dei nostri esercizi mattutini.\n \nSciogliamoci per bene!",
													 "Disimbrànati! Evita che le cose\nti colpiscano sul muso.\nInclina il dispositivo di lato\nper evitare gli oggetti.",
													 "Disimbrànati! Evita che le cose\nti colpiscano sul muso.\nUsa i pulsanti freccia\nper evitare le cose.",
													 
													 "Salta i posti di blocco!\nTocca il lato sinistro dello schermo\nper spedire in aria quegli spioni.\n ",
													 "Salta i posti di blocco!\nTocca il comando salto per\nspedire in aria quegli spioni.\n",
													 
													 "Sgancia un pugno!\nColpisci la parte destra\ndello schermo per\nsganciare il tuo dritto!",
													 "Sgancia un pugno!\nColpisci il pulsante pugno\nper sganciare il tuo dritto!\n",
													 
													 "OK, amico, basta con le ciance.\nA me sembri pronto.\n \n",
													 "Ehi! Stoppa l'allenamento!\nQuella roba là sembra malvagia.\nMeglio distruggerla!\n",
													 
													 "Ecco la tua occasione, amico!\nTocca e trattieni il pugno\nper caricarne uno\nda peso massimo!"};
													 
	/// <summary>
	/// Nine compact tutorial prompts, each with exactly two \n and so three lines. This array is
	/// one shorter than tutorialText and has no greeting, so most entries sit one position lower
	/// than their long form. Index 0 (tilt) matches tutorialText[1], index 1 (arrow buttons)
	/// matches tutorialText[2], and index 8 (tap and hold to charge) matches tutorialText[9].
	/// Pairing the two arrays by content therefore needs that offset of one, and an entry added to
	/// one array must also go into the other at the shifted position.
	/// </summary>
	public static String[] shortTutorialText = new String[] {"Inclina per\nscansare le cose!\n",												 
													 "Premi le\nfrecce per\nevitare le cose!",
													 
													 "Tocca a sinistra\nper superare\nsaltando!",
													 "Per saltare\ntocca\nSalta!",
													 
													 "Pugno:\ncolpisci il\nlato destro!",
													 "Colpisci il\ncomando pugno!\n",
													 
													 "Toccami la\nfaccia, amico!\n",
													 "Distruggilo!\n \n",
													 
													 "Tocca e trattieni\nPremi per\ncaricare!"};
													 
	/// <summary>
	/// Twenty-four hint texts, each with exactly three \n so each lays out as four lines. Shorter
	/// hints end in empty lines to reach that count. Each hint's title sits at the same index in
	/// randomHintShort. For example, index 1 warns against playing more than 24 hours a day and its
	/// title is "24 Ore", and index 10 is about chickens thrown by bosses and is titled "Galline".
	/// The set mixes control tips, such as holding punch to charge or pressing jump in mid-air to
	/// stomp, with jokes. Nothing in this file ties a hint to a game state.
	/// </summary>
	public static String[] randomHints = new String[] {"Ehi, Finn! Questa sì che\nè una bella dritta, eh!\n\n",
													 "Ricordati! Non giocare \npiù di 24 ore al giorno!\nTi fa male!\n",
													 "Per un dritto che si rispetti\ntieni premuto il comando pugno!\nMollale a raffica a quei buzzurri!\n",
													 "Ehi! Sai che c'è di meglio\ndi questo gioco?\nGià, pure io non sono\nriuscito a rispondermi.",
													 "Che tipo di attacco\nspeciale preferisci?\nIl mio è il panozzo!\n",
													 "Oh, no, amico! Avevo\nuna dritta geniale da\npassarti, ma l'ho scordata.\n",
													 "Prova potenziamenti diversi\ne vedi quello più adatto a te.\nSe solo si potesse attrezzare\nun panozzo...",
													 "Sgancia raffiche di pugni\nai cattivi senza morire!\n\n",
													 "Mica facile pensare tutto\nil tempo a delle dritte!\nPerché piuttosto non ne\ndate qualcuna a ME?",
													 "Prova a giocare stando\na testa in giù, e magari\nviene fuori qualcosa di\nbuono. Ma magari no...",
													 "Qualche boss ti prende a\npollate! Rispediscile al\nmittente e poi afferra la \nclava e dacci dentro!",
													 "Se hai sete, beviti un po'\ndi acqua fresca!\nTi fa bene alle ossa.\n",
													 "Per una calpestata super\npremi Salta quando sei in aria!\n\n",
													 "Controlla la Galleria per le\ninfo su oggetti, attrezzature\ne armi!\n",
													 "Usa il mio attacco speciale\nquando ti resta solo un cuore,\ne farò qualcosa di davvero \nincredibile!",
													 "Non ti scordare di leggere le mie dritte!\nQuesta sì che è una\ndritta che si rispetti!\n",
													 "Tutto sembra ricoperto\ndi tesori! Colpisci duro\ne beccati un po' del bottino!\n",
													 "Riempi il tuo tesorometro\nper avere un potenziamento\na fine missione!\n",
													 "Se trovi lungo muoverti,\nmeglio fare un po' di \npre-allenamento!\n",
													 
													 "So bene che, a volte,\nsembra che il mondo \nce l'abbia con te. Il fatto\nè che è proprio così!",
													 
													 "Ehi, Finn, qual è l'oggetto\nraccoglibile che preferisci?\nIl mio è il panozzo!\n",
													 
													 "Più ti impegni al massimo,\npiù ricompense ti becchi!\n\n",
													 
													 "Con ogni sconfitta il tuo\nbell'armamentario sembra svanire.\nOgni attimo è prezioso:\nnon lo dimenticare.",
													 
													 "Ogni cattivone ha un punto\ndebole, e se ti impegni,\nproprio tu potresti essere\nquel tallone di Achille"
													 };
													 
	/// <summary>
	/// Titles for randomHints, also 24 long, with no line breaks, so each one is a single line.
	/// Because the lengths are equal, every index from 0 to 23 is valid in both arrays. Adding a
	/// hint without its title, or a title without its hint, makes an index valid in one array fail
	/// in the other. Worked check: index 11 is "Acqua Fredda" and randomHints[11] tells the player
	/// to drink cool water; index 23 is "Debolezza" and the last hint talks about every villain's
	/// weak point. "Sottosopra" also appears in miscMenu as a separate copy.
	/// </summary>
	public static String[] randomHintShort = new String[] {"Utile", "24 Ore", "Pugno potente", "Meglio Di", "Miglior Attacco", "Buon Indizio", 
														   "Potenziamenti", "Non Morire", "Dimmi", "Sottosopra", "Galline", "Acqua Fredda",
														   "Calpestare", "Esposizione", "Un Cuore", "Leggi Indizi", "Tesori Ovunque",
														   "Riempi Contatore", "Allenati!", "Mondiale", "Collezionabili", "Prova Ancora",
														   "Equipaggiamento Perso", "Debolezza"					};
														   
	/// <summary>
	/// Twenty-two situation hints, with the same length and slot layout as contextualHintShort.
	/// Indices 0 to 8 cover play situations such as punching a cactus, charging a punch, carrying a
	/// friend and revisiting cleared areas. Indices 9 to 15 are empty strings in both arrays.
	/// Indices 16 to 21 react to results such as beating a boss or taking heavy damage. Every
	/// non-empty entry has exactly three \n, giving four lines. The empty run holds the result
	/// reactions at 16 and above. Filling it in place keeps every index stable; deleting it would
	/// shift those reactions down by seven.
	/// </summary>
	public static String[] contexualHints = new String[] {
														"Basta un'arma e vedi\nche riesci a distruggere\nquasi tutto!\n",
														"Ehi! Non è che puoi andare\nin giro a tirar pugni ai cactus.\n\n",
														"Raga, non ti scordare di \nutilizzarmi come attacco speciale!\nTi porterò bene. Promesso!\n",
														"Ehi! Devi caricare quel pugno\nper annientare quei tipacci!\n \n",
														"Quel boss è un vero duro!\nPuoi sfidarlo subito\ntoccando il comando\nAllenamento!",
														"Testa alta, amico!\nDi sicuro farai meglio\nla prossima volta.\n",
														"Ehi, giochi davvero\nbene. Stai usando delle\nmosse truffaldine?\n",
														"Meglio evitare tutto\nse trasporti un amico.\nDifficile mollare un pugno\ncon le mani piene.",
														"Prova a tornare nelle aree\ngià completate. Potresti \nscovarci altra roba.\n",
														"",
														"",
														"",
														"",
														"",
														"",
														"",
														"Phew! Questa sì era bella tosta!\nBella prova, amico.\n\n",
														"Ti sei procurato un bel \ndanno da combattimento!\nLa tua faccia non è mai \nstata tanto tosta.",
														"Il risveglio sarà duro\ndomattina... Se ce n'è una da\nste parti. Non ho ben capito\ncome funziona 'sto vortice temporale.",
														"Ostia, quelle sì che erano \nmosse da maestro!\nTi sei allenato senza di me?\n ",
														"Certo è che hai fatto vedere a\nquel boss chi comanda.\n\n",
														"Ne hai fatto polpette\ndi quel tizio!\n\n"
														};
														
	/// <summary>
	/// One-line titles that match contexualHints by position: 22 entries, with the same run of
	/// empty strings at indices 9 to 15. Index 1 is "Cactus", beside the hint about punching cacti.
	/// Index 4 is "Pulsante Pratica", beside the hint to challenge a boss from the training
	/// control. Index 16 is "Un Duro", beside the first result reaction. None of these titles
	/// contains \n, unlike the hint bodies, so each stays on one line. Any change to the empty run
	/// has to be made in both arrays at once, or the later titles drift away from their hints.
	/// </summary>
	public static String[] contextualHintShort = new String[] {
														"Attraverso",
														"Cactus",
														"Attacco Amico",
														"Caricalo",
														"Pulsante Pratica",
														"Su la Testa",
														"Mosse Cheat",
														"Scansa le Cose",
														"Replay",
														"",
														"",
														"",
														"",
														"",
														"",
														"",
														"Un Duro",
														"Qualche Danno",
														"Doloroso",
														"Belle Mosse",
														"Imposto",
														"Appena Sentito"
														};
														
		/// <summary>
		/// Twelve one-line labels for the map screen, grouped by blank lines into three sets. The
		/// first six are portal and difficulty labels: Portale, Normale, Difficile, Demenziale,
		/// Miscuglio and Bonus. The next three are Intro, Missioni! and Regali. The last three are
		/// Migliore, Voto and Boss. No label contains \n or a trailing space, so each can be
		/// measured as a single line. Reordering the labels changes which one appears at each
		/// index, since nothing else ties a label to its place.
		/// </summary>
		public static String[] mapMenu = new String[] {	"Portale", 
													"Normale",
													"Difficile",
													"Demenziale", 
													"Miscuglio",
													"Bonus",
													
													"Intro",
													"Missioni!",
													"Regali",
													
													"Migliore", 
													"Voto",
													"Boss"
													};
													
		/// <summary>
		/// Twenty-two map-screen descriptions, each with exactly three \n, so each lays out as four
		/// lines. Shorter ones fill out with empty lines or a single-space line, and a few lines
		/// carry trailing spaces inside them. Entry 0 offers to replay the intro, like the Intro
		/// label in mapMenu. Later entries comment on portals and the creatures behind them. Only
		/// its position links a description to a place, so reordering entries changes which text
		/// goes with which location.
		/// </summary>
		public static String[] mapDescriptions = new String[] {	
													"Riproduci l'intro\ncome fosse ieri.\n \n",
													"In questo portale\npotrebbe esserci  \nun sacco di roba pericolosa\nma magari anche incredibile!",
													
													"Conosci 'sto babbione?\nMi pare di averlo\ngià incrociato.\n ",
													"Nuove aree! Nuovo\npericolo! E da pure \nun tantino i brividi...\n",
													
													"Speriamo che\nCingorilla\ncomprenda la nobiltà\ndelle nostre gesta.",
													"In 'sto portale \nc'è una puzza terribile,\nfratello! Dimmi quando\nse ne va.",
													
													"Avverto una\npresenza pelosa\ndall'altra parte\ndel portale...",
													"Adoro il profumo di\ncaramelle la mattina.\n\n",
													
													"C'è un che di anormale\nin questo bestione.\n \n",
													"Jake, infilati gli scarponcini,\nche mi sa che qui ci si \nsporca pure i piedi, oltre che le mani!\n",
													
													"Sembra che\ndall'ultima volta il\nnostro amico abbia\nimparato dei nuovi trucchetti.",
													"Puah! Non ne sono così\nsicuro. Fa davvero schifo!\n \n",
													
													"sto capoccia non\nsembra troppo\ncontento di vederci\namico!",
													
													
													"Questo mi fa\nvenire una fifa blu.\n\n",
													"Questo Cingorilla\nmi da delle sensazioni\npoco rassicuranti.\n",
													
													"Già questi portali non\nsono affidabili, ma \nquesto ha davvero\nqualcosa che non va!",
													
													"Annienterò quel\nBestione... A colpi \ndi mosse da ballo!\n",
													"Mmm... Questo non\nsembra malaccio. Anzi,\nè persino gradevole...\nFERMO LÌ!",
													"Sento che qua\nc'è qualcuno che\nci vuole ricoprire\ndi viscidume verde!",
													
													"Ora di testare le\nmie capacità\nbelliche!\n",
													
													"Serve ben più di\nqualche dritto ben\nassestato per reggere\nin questo postaccio!",
													
													"Occhio, Finn!\nDi tutto quello che è\nfinito in quel portale\nnulla è uscito normale."
													
														};
														
		/// <summary>
		/// Twenty-one lines of map-screen dialogue; every non-empty entry has exactly three \n,
		/// giving four lines. A one-sentence line such as "Tu che faresti?\n\n\n" is the sentence
		/// plus three empty lines. Indices 7, 13, 14 and 15 are empty strings, so showing whatever
		/// is at those positions shows nothing. Neighbouring lines form exchanges: index 3 asks
		/// what that thing is, and index 4 replies to try touching it. Entries that answer each
		/// other therefore need to keep their relative order when lines are added or moved.
		/// </summary>
		public static String[] mapDialog = new String[] {
													"Tu che faresti?\n\n\n",
													"Che? L'ho colpito\ncome hai detto!\n\n",
													
													"Ecco, ora siamo stati inghiottiti\nda un enorme,\nspaventevole portale.\n",
													"Ehi, amico, cos'accidentaccio\nè quello?\n\n",
													
													"Non so... prova a toccarlo...\n\n\n",
													"Mmm. Quei ma-jig viola\nsembrano parecchio importanti.\nCerchiamone altri, valà.\n",
													
													"sto posto mi da i brividi.\nMeglio controllare.\n \n",
													
													"",
													"Sento che la spugna\ntemporale si sta\nespandendo e che ci \naspettano nuovi ostacoli.",
													"E questo cos'è? Un flusso\ntemporale parallelo dove\nle cose si complicano?\nMagnifico!",
													"La scelta è perfetta,\nse vuoi proprio morire\nprima del tempo!\n",
													
													"Sì, nessun problema.\n\n\n",
													"Non ho paura di niente!\n\n\n",
													"",
													"",
													"",
													"Hai sbrogliato il \nsecondo flusso temporale.\nspetta però...\n",
													"Oh-oh! Sembra che il follissimo\ntri-flusso temporale\nsia infine emerso!\n",
													
													"Saresti proprio un pazzo\na sfidarlo...\n\n",
													"Se cerchi un pazzo\nallora Finn fa proprio\nal caso tuo!\n",
													"La pazzia fa per me...\nNel nome della giustizia.\n\n"
													};
													
		/// <summary>
		/// Two labels, "ROBA DIVERTENTE" and "DRITTA:"; the second ends in a colon. The same two
		/// strings also appear near the end of miscMenu as separate elements. Editing one copy
		/// leaves the other as it was, so both must change together for the wording to stay the
		/// same wherever each array is used.
		/// </summary>
		public static String[] generalMenu = new String[] {					
														"ROBA DIVERTENTE",
														"DRITTA:"
														};
														
		/// <summary>
		/// Eighty-one short gallery labels, one per item. This sets the item count shared by
		/// galleryDescriptions, galleryFacts and galleryTips (81 each) and doubled in
		/// galleryLongNames (162). Blank lines split it into groups. Indices 0 to 46 hold
		/// characters, enemies and obstacles. Indices 47 to 51 hold five pickups, from Velocità+ to
		/// Torta. Indices 52 to 80 hold power-ups and weapons, from Pozione to Piede. Labels are
		/// kept short for a single line, with abbreviations such as "Br. amicizia", "Guanto max"
		/// and "Desideroc.".
		/// </summary>
		public static String[] galleryShortNames = new String[] {
														"Finn",
														"Jake",
														"PF",
														"PSB",
														"J. Baxter",
														"Tontoloca",
														"Lady",
														"Set di Jake",
														"Totem",
														"Mago silvano",
														"Limoncello",
														 "Maja",
														"Corviglio",
														"Gorilla",
														"Bestia",
														"Granteschio",
														"Gallina",
														"Orso",
														"Banana",
														"Cuore",
														"Pan Zenzero",
														"Malocchio",
														 "Gelatina",
														"Mutamostro",
														"Orso festaiolo",
														"Granchio",
														"Capra",
														"Mazza",
														"Teschio Unto",
														"Ceppo",
														"Roccia",
														"Albero",
														"Bastone",
														"Dolce Muro",
														"Tazza",
														"Muro segreta",
														"Rovine",
														"Barca",
														"Broccoli",
														"Geyser",
														"Masso",
														"Cactus",
														"Rifiuti",
														"Rocce calde",
														"Colonna",
														"Teschi",
														"Muro tombale",
														
														"Velocità+",
														"Panozzo",
														"Pancetta",
														"Gunter",
														"Torta",
														
														"Pozione",
														"Schegge",
														"Parole",
														"Polvere",
														"Potere",
														"Borchie",
														"Scudo",
														"Aspiratesori",
														"Br. amicizia",
														"Br. energetico",
														"Guanto max",
														"Spray",
														"Naso",
														"Desideroc.",
														"Spalline",
														"Accelerante",
														"Velocità",
														"Maglione",
														"Occhiali",
														"Telefono",
														"Spademone",
														"Pescespada",
														"Martello",
														"Keytar",
														"Bagliore",
														"Ascia",
														"Cucchietta",
														
														
														"Clava",
														"Piede"															
														};
														
		/// <summary>
		/// Two strings per gallery item, 162 in all, so item i's name occupies elements 2i and
		/// 2i+1. When a name fits on one line, the second element is empty or a single space.
		/// Worked example: item 4, J. Baxter in galleryShortNames, sits at 8 and 9 as "James" and
		/// "Baxter". Item 5, Tontoloca, sits at 10 and 11 with "" as its second part. The layout is
		/// strictly paired, so adding or removing a single string moves every later item out of
		/// step, and edits must always come in twos.
		/// </summary>
		public static String[] galleryLongNames = new String[] {
													"Finn",
													"l'umano",
													"Jake",
													"il cane",
													"Principessa",
													"Fiamma",
													"Principessa dello",
													"Spazio Bitorzolo",
													"James",
													"Baxter",
													"Tontoloca",
													"",
													"Lady",
													"Iridella",
													"L'armatura",
													"di Jake",
													"Totem",
													"temporale",
													"Mago",
													"silvestre",
													"Conte",
													"Limoncello",
													"Maja",
													"",
													"Corviglio",
													"",
													"Cingorilla",
													" ",
													"La Bestia",
													"",
													"gigante",
													"Teschioviscido",
													"Gallina",
													"",
													"Orso",
													"",
													"Guardia",
													"banana",
													"Cuor di ",
													"caramello",
													"Pan di zenzero",
													"",
													"Occhio",
													"Malocchio",
													"Cubo di ",
													"gelatina",
													"Trasformostro",
													" ",
													"Orsacchiotto",
													"festaiolo",
													"Granchio",
													"",
													"Capra",
													"",
													"Mazza",
													"",
													"Teschioviscido",
													" ",
													"Ceppo",
													"",
													"Roccia",
													"",
													"Albero",
													"",
													"Bastoncino",
													"di zucchero",
													"Muro",
													"di zucchero",
													"Tazza",
													"",
													"Muro di",
													"segreta",
													"Resti di",
													"segreta",
													"Barca",
													"",
													"Broccoli",
													"",
													"Geiser",
													"",
													"Lava",
													"Masso",
													"Cactus",
													"",
													"Pantano",
													"Rifiuti",
													"Vapore",
													"Rocce",
													"Colonna",
													"tombale",
													"Mucchio",
													"di teschi",
													"Parete",
													"tombale",
													"Rampa",
													"di accelerazione",
													
													"Pancetta",
													"",
													"da panozzo",
													"",
													"Gunter",
													"",
													"Torta",
													"regale",
													
													"Pozione",
													"",
													"Schegge temporali",
													"",
													"Parole",
													"gentili",
													"Tontopolvere",
													" ",
													"Succo",
													"attiva-potenza",
													"Scarponcini",
													"borchiati",
													"Scudo",
													"fiammante",
													"Aspiratesori",
													" ",
													"Bracciale",
													"dell'amicizia",
													"Bracciale",
													"energetico",
													"Guanto",
													"massimo",
													"Spray",
													"pollizzante",
													"Naso",
													"dorato",
													"Desiderocchio",
													" ",
													"Spalline",
													"imbottite",
													"Spremuta",
													"accelerante",
													"Bacchetta ",
													"velocizzante",
													"Maglione",
													"rosa",
													"Occhiali scuri",
													"da duro",
													"Telefono",
													"",
													"Spada di",
													"demone",
													"Spada di",
													"pescespada",
													"Martello",
													"gigante",
													"Keytar",
													"portasperanze",
													"Spada",
													"ardente",
													"Ascia",
													"Basso",
													"Alluminio",
													"Forcucchiaio",
													
													"Clava",
													"da randellamento",
													"Bastone",
													"scalciante"
													};
													
		/// <summary>
		/// Eighty-one descriptions in the order of galleryShortNames, so galleryDescriptions[i]
		/// belongs to galleryShortNames[i]. Unlike the hint tables, the number of lines varies from
		/// entry to entry. The food entries at 48, 49 and 51 each have four \n and so five lines,
		/// and some entries end in extra empty lines. Example: index 1 describes Finn's best
		/// friend, matching Jake at index 1. Index 72 opens the weapons with a family sword forged
		/// with demon blood, matching Spademone at 72. Any code that lays these out must handle
		/// differing line counts.
		/// </summary>
		public static String[] galleryDescriptions = new String[] {
															"Solo l'ennesimo \ngiramondo\nadulatore, attraente\ne dal cuore d'oro.\n",
															"Il miglior amico di Finn,\nsempre pronto per l'avventura...\na meno che non sia troppo stanco...\n... o affamato...\n",
															"Questa vivace fanciulla è\nprincipessa e regnante di\nFuocolandia.\n\n",
															"La graziosa signora dalle\ngradevoli rotondità e una\ndisposizione vivace.\n\n",
															"A Ooo, quando si è\ngiù, ecco che arriva lui\ncol suo pallone gonfiabile\ne il suo buonumore\na rallegrare tutti!",
															"Ha quasi sempre\ntutto ciò di cui si\nha bisogno!\n\n",
															"La cavalla variopinta\ndella Principessa Gommarosa\ne l'amata di Jake.\n \n",
													"Jake si trasforma\nin un'armatura per\nospitare Finn in un\namico protettivo.\n",
														"Un relitto antico\ndi molte generazioni.\nDifficile dire \nche avranno veduto\nquegli occhi.",
														"Un mago di\ndubbia lealtà.\n\n\n",
														"Spietata e in genere\nscostante. Da dimenticare!\n\n\n",
														"È davvero una strega celeste\nmalvagia, accompagnata\ndal suo Corviglio personale.\n \n",
														"Il fedelissimo di Maja.\n\n\n\n",
														"I cingorilla di Dolcelandia\ne sua altezza, la \nPrincipessa Gommarosa!\n \n",
													"Un mostro potente\noriginario dei Pantani brumosi\ne temuto da tutti gli \nabitanti di quei luoghi.\n",
													"Una grande madre che\nvive nelle profondità\ndella Cripta delle ossa.\n\n",
													"Questo globulino potrebbe\ndiventare il tuo peggior nemico \no la tua arma segreta.\n\n",
													"Proprio solo un grande,\nmorbido orsacchiotto\nnel posto sbagliato e, di solito,\nanche all'ora sbagliata.\n",
													"I custodi più fedeli,\npiù cioccolatosi e zuccherini\ndel castello della\nPrincipessa Gommarosa!\n ",
													"Timidi e sgranocchievoli,\ni dolcibotti hanno tutti\nun proprio sentimento\nd'amore.\n",
													"Questo gorilla-pan di zucchero\nè un biscotto davvero\ntosto!\n\n",
													"Occhio! Questi bulbi oculari\nda brivido non hanno mai\nperso un concorso di sguardo fisso!\n\n",									
													"Pa-u-ra! Attento a\nquesti grumi appiccicosi.\n\n\n",									
													"Non è proprio il classico\nforziere, ma un mostro\nche ti prende in contropiede\nalla grande!\n",
													"Appena si sente il bass\n drop, gli orsacchiotti\ndiventano inarrestabili!\n\n",
													"Un granchio gigantesco,\nabitante dei Pantani brumosi.\n\n\n",
													"Questo piccolo cowboy è\nstrapieno di energia...\nanche se rovinosa e\nvorticosa.\n",
													"Non farti ingannare\nda quei loro musetti...\nQuesti esserini sono\ndei veri piantagrane!\n",
													"Non sono altro che degli\nsputamelma e dei combinaguai!\nE possono diventare davvero\nfastidiosi se non sei veloce\ndi gambe!",
													"Un bel ciocco di legno.\nUtile come\nlegna da ardere...\no per farsi i pugni!\n",
													"Ci sono voluti millenni\nperché si formasse, ma solo\npochi secondi per distruggerlo!\n\n",
													"Davvero una quercia imponente!\nFiniscila e riducila in trucioli!\n \n\n",
													"Tre metri di pericolo\nal sapore di menta!\n\n\n",
													"Una parete golosamente resistente\nrealizzata con cracker,\ncaramelle gommose e glassa.\n \n",
													"Un tazzone in attesa \ndi una camomilla fumante.\n \n\n",
													"Sei ostacolato dalle mura\ndi una prigione sotterranea?\nRicaricati e abbattile!\n\n",
													"Resti di un tempo ormai\nlontano e di strutture\normai dimenticate.\n\n",
													"sta barca non va bene...\nC'è una falla enorme!\nMai sentito di una barca\ntraforata!\n",
													"Una verdura talmente enorme\nche pare un albero.\n \n\n",
													"Un orifizio sparalava.\nDavvero schifoso.\n\n\n",
													"I massi l'hanno avuta grassa\nper troppo tempo!\nOra di fargli vedere\ncome stanno le cose!\n",
													"sti tipi sono cosparsi di\nenormi, assurdi aculei!\n \n\n",
													"Per tutte le discariche! \nCerti pantani\nbisogna zomparli all'infinito!\n \n",
													"Le rocce roventi dei\nPantani brumosi.\nA tutto vapore!\n\n",
													"Un'antica colonna\ndestinata a crollare\nprima o poi. Peccato\nsia successo proprio ora.\n ",
													"Un banalissimo\nmucchio di teschi.\nE come tutte le pile di teschi\nche si rispettino, colpirli è una vera goduria!\n",
													"Un'antica parete tombale\npiena di crepe, e magari\nanche di ragni e schifezze varie.\n \n",
													
													"L''accelerometro' ideale\nper assicurarti quel quid\ndi spinta propulsiva\nin più che cercavi.\n",
													"Un succulento panozzo\nfatto con pane morbido,\nlattuga croccante e \npomodorini bio\nappena fabbricati!",
													"Sfrigolanti strisce di\ncroccante pancetta\naffumicata con essenza di melo\nbelle e pronte per farcire\nle frittelle. Ti è venuta fame?",
													"Il tirapiedi più fedele\ndi Re Ghiaccio.\n\n\n",
													"Una fetta paradisiaca\ndi dolce e cremosissima\ntorta decorata con una\nbacca rossa e ripiena\ndi salsa di frutta surmatura.",
													
													"Una bevanda rinfrescante\ndal gusto deciso di ciliegia\ne dalle proprietà\naltamente dissetanti.\n",
													"Un frammento di tempo\ncristallizzato in forma fisica.\n \n\n",
													"La lettera cortese\ne premurosa\ndi un carissimo amico.\n\n",
													"Si sa che, se inalata, \nla polvere della corteccia    \ndell'Albero Tontopolveroso\nè soporifera persino per\ni mostri più giganteschi.",
													"Una pozione misteriosa\nche ti fa ribollire tutto\nper la rabbia.\nAl momento sta furoreggiando\ntra i giovani.",
													"Mi spiace davvero\nper chiunque finisca\nsotto questi tesorini.\n \n",
													"Grazie a questo scudo\nforgiato dallo stesso Flambo\nnon ci sarà pericolo\nche tenga!\n",
													"Indossa questa chicca\ne attirerai tesori\nche neanche\nimmaginavi di volere!\n",
													"Bimo ha confezionato\nquesti speciali bracciali \nportafortuna per Finn e Jake.\n \n",
													"Un reperto preziosissimo\nche dota chi lo indossa\ndi pugni davvero... pugnaci.\n\n",
													"Un super accessorio\nper amplificare l'azione\ndirompente del pugno!\n\n",
													"Una bruma sottile che\ntrasforma le creature\nche sfiora in galline.\n\n",
													"Pare che 'sto coso \nporti fortuna, ma forse\nle cose non stanno così...\n\n",
													"Questo cimelio possiede\nun sacco di \nmisteriosi poteri...\n\n",
													"Coràzzati! Assicurati la \nmassima protezione\ncon queste spalline\ncon gradi militari.\n",
													"Un elisir freddo e leggermente\nforte per dare una mossa\na quelle gambe!\n\n",
													"Con una magia, uno stregone\nha dato a questo bastone\ndai poteri velocizzanti!\nInsomma: chi lo impugna\ndiventa subito più rapido.",
													"Un maglione rosa\nsferruzzato per Finn dalla\nPrincipessa Gommarosa e\ncon un cuoricino ricamato.\n",
													"Ecco qua degli occhiali scuri\ntrès chic per i tipi e le tipe\npiù giuste del giro!\n\n",
													"Chiedi assistenza!\nChi ti soccorrerà?\n\n\n",
													"L'imponente spada\ndi famiglia ha l'infallibile \nlama forgiata con il sangue\ndel demone Kee-Oth!\n ",
													"Le proprietà taglienti\ndel pescespada sono\nstate utilizzate per creare\nun'infallibile arma acquatica! \n",
													"Una scelta condivisa da\ntutti quelli che amano\ndistruggere le cose nei\nmodi più plateali.\n",
													"È un'invenzione che da \nsperanza a chi lo brandisce,\nma è la rovina acustica per\nchi si trova sulla sua scia.\n",
													"Questa spada possiede\nincredibili poteri tagliatorii...\nE perdipiù brilla anche nel buio.\n\n",
													"La possente ascia \nda combattimento di Marcy \nè un'arma con cui è meglio\nnon scherzare.\n",
													"Design e ingegno:\necco un'arma dalla \ndoppia funzione: è un cucchiaio\nE PURE una forchetta!\n",													
													"La solita vecchia, magica\nbacchetta punitiva!\n \n\n",													
													"L'estremità a piede\nè comoda per centrare\ni fondoschiena nemici!\n\n"															
														};
														
	/// <summary>
	/// Eighty-one fact blocks, aligned by index with the other gallery arrays. Each entry starts
	/// with "+ ", and each further fact starts after a \n with another "+ ", so the plus sign marks
	/// where a fact begins, while a \n without one only wraps the current fact. Example: index 0
	/// packs three facts about Finn into one string. Index 2 is a single fact wrapped over four
	/// lines. Index 80, the last, has one fact followed by padding lines.
	/// </summary>
	public static String[] galleryFacts = new String[] {
															"+ L'ultimo umano\ndi Ooo.\n+ Ha splendidi capelli\n+ I capelli più belli",
														"+ Ha 28 anni\n+ Indossa pantaloni\ninvisibili in seta di ragno\n ",
														"+ Le sue emozioni\nsono così intense che\npotrebbero far saltare\nil mondo intero!",
														"+ Sempre pronta per un\ntesta a testa al femminile \n\n",
														"+ Riesce a ripiegare\nla palla in un cappello\n+ È il migliore!\n ",
														"+ Indossa solo\nabiti all'ultima moda\n+ Un'oca che adora\nle rime!",
														"+ Jake e Lady\nalla viola sono\nun duo perfetto!\n",
														"+ Finn riesce ancora\na respirare perché \nla faccia gli spunta dalla\nbocca di Jake",
														"+ Sostiene di aver\ncreato da solo\nil primissimo\ncrampo alle gambe.",
														"+ Se non si rispettano\nle leggi della foresta,\nlui non avrà nessuna pietà!\n ",
														"+ Nessuno è certo\nsu cosa succeda realmente\nin quella testa da limone\nche si ritrova.",
														"+ Tutt'altro che gentile\n+ E non lo è nemmeno \ncon il suo Corviglio!\n",
														"+ Ha una duplice forma:\nun piccolo corvo-coniglio nero\ne un umanoide\n ",
														"+ Possono congelare\nil tempo!\n\n",
														"+ All'estremità, la coda\nè biforcuta.\nStranissimo, vero?\n",
														"+ Somiglia a un\nTeschioviscido, solo grande\ne dotato di motoseghe.\n",
														"+ Si caccia sempre\nnei pasticci\n+ Ad alcuni piace\nsaltare all'indietro",
														"+ Sembra che \nun'azzuffatina ogni\ntanto gli stia bene\n",
														"+ Non c'è lancia\nzuccherina che tenga\ncontro un bel\nsganassone",
														"+ Finn non corre\nalcun pericolo \nscontrandosi casualmente\ncontro queste creature",
														"+ Quasi efficace come\nlo stesso Finn!\n+ È un tantino\nirascibile",
														"+ Un occhio, un po'\ndi fiamme e \npura malvagità\n",
														"+ Se gli occhi fluttuanti\ngli consentono di vedere\nnon riesce a muoversi\nche di qualche scatto",
														"+ Il Trasformostro\npotrebbe assumere la \nforma di qualunque cosa\n",
														"+ Ogni orso ha\ndalla nascita un simbolo\nparticolare sul pancino.\n ",
														"+ Si sposterà solo\ne sempre lateralmente\n+ Nativo dei\nPantani brumosi",
														"+ I cuccioli di capra\nsi chiamano capretti\n+ Questo ha poco\nmeno di un anno",
														"+ Volatori acrobatici\nper natura\n+ Non un grande\nsostenitore della compagnia",
														"+ Altamente\ncombustibili\n\n",
														"+ A volte uno \npuò 'dormire\ncome un ciocco'\n",
														"+ Essere una roccia\ngli riesce bene\n\n",
														"+ Alcuni di questi\nalberi vivono nella\nforesta da secoli\n ",
														"+ Alcuni bastoncini di \nzucchero sono Dolcibotti;\nquesto invece è solo\nun palo della luce",
														"+ Composto al 100%\ndi zucchero e dolcetti,\ncome tutto a\nDolcelandia",
														"+ Utilizzata soprattutto\nper bagni di cioccolata calda\n\n",
														"+ Mura come queste\nsembrano solide, ma\nci si può aprire un varco\ncon qualunque arma",
														"+ Questo tipo di rovine\nesiste solo nelle segrete\n \n ",
														"+ Un tipo di imbarcazione\npiuttosto comune\nprima della Guerra dei\nfunghi",
														"+ Fanno bene al cuore!\n \n+ Sembra un alberello \n ",
														"+ Attiva i succhi\ngastrici del mostro\ne aiuta la\ndigestione.",
														"+ Un masso lavico!\n \n+ Sogna di inseguire\ni giramondo",
														"+ Impossibile abbatterlo\nsenza ricorrere a\nqualche arma\n",
														"+ L'ostacolo\nattraversa completamente\nil sentiero\n",
														"+ Emettono un vapore\nche compromette le capacità\nvisive, quindi... occhi aperti\n ",
														
														"+ Superflui per la Cripta.\nSono stati inseriti\nsolo per bellezza\n",
														"+ Alla fine avevano\npiù teschi che scheletri\ne hanno dovuto\nammucchiarli",
														"+ Si può abbattere\ncon un'arma\n+ Ricorda un po'\nuna faccia",
														"+ Appaiono sul\nsentiero durante le\nmissioni di inseguimento\n",
														
														"+ Jake è quasi un esperto\ndi panozzi\n\n",
														"+ Jake gusterebbe\nvolentieri della pancetta\n \n",
														"+ Il miglior amichetto\ndi Re Ghiaccio\n\n",
														"+ Il dessert più\napprezzato a Ooo\n\n",
														
														"+ Al gusto di ciliegia!\n\n\n",
														"+ Difficile dire quale\nprovenga dal passato\ne quale dal futuro.\n+ Il tempo è strambo.",
														"+ Finn si ristabilirà\n \n+ Forse scritto\ndalla Principessa Fiamma",
														"+ Usato spesso\nper sabotare gli\navversari prima di una\npartita a scacchi.",
														
														"+ Questa bevanda\nportentosa è preparata\ncon le spezie più\npiccanti al mondo!",
														"+ Finn può superare\ngli ostacoli più tosti\n \n",
														"+ Realizzato con un grumo\ndi saliva ardente.\n\n",
														"+ Gli oggetti preziosi\narrivano direttamente a Finn\n+ Funzionamento a batterie\n",
														"+ Jake appare\npiù spesso\n+ Realizzato con tanto\namore",
														"+ Carica un pugno\npiù rapidamente!\n+ Regolabile per\ntutti i polsi!",
														"+ I pugni di potenza\nsono più efficaci\ne più impattanti!\n+ Ganzissimo!",
														"+ Ingredienti: tuorlo\nd'uovo e cosce di pollo.\n+ Disponibile in tre\nsuadenti profumazioni.",
														
														"+ La barra potenziatrice si\ncarica un po' più rapidamente.\n+ Modellato sul naso\ndi un archeologo",
														"+ Conosce tutti i \ndesideri del cuore.\n+ È un tantino\ndemoniaco.",
														"+ Finn può sopportare\nun altro colpo!\n+ Realizzato in\nfinissimo cuoio d'albero.",
														"+ Dà a Finn un tot\ndi velocità in più.\n+ In vendita solo a\nWizard City.",
														
														"+ Moltiplica l'efficacia delle\nrampe di accelerazione!\n+ Protegge anche \ncontro le abrasioni.",
														"+ Garantisce un'efficace\nprotezione antiurto\n+ È bello caldo\n",
														"+ I poteri degli amici\ndurano più a lungo\no sono più efficaci!\n+ Sarai un vero tipo tosto.",
														"+ Una trovata\nche consente alla\ngente di parlarsi.\n ",
														
														"+ Realizzata con\nsangue del demone\nKee-Oth\n+ È una spada tosta",
														"+ Realizzata con\nmetalli rari e\ndiamanti\n+ Non è un vero pesce",
														"+ Modellato a immagine\ndi due grandi eroi\n+ Molto più leggero\ndi quanto sembri",
														"+ Una keytar pietrificata\ndell'età pre-Guerra\ndei funghi\n ",
														
														"+ Con incisi antichi\nsimboli misteriosi\n+ Una spada ganzissima\n",
														"+ Eredità di famiglia\ndi Marceline\n+ In origine era solo\nun'arma da combattimento",
														"+ In origine era usata\nper mangiare\n+ Realizzata da un gigante\nper mangiare il minestrone",
														"+ Modellata in rovere\nmagico e acciaio incantato\n \n",
														"+ È lungo più di 30 cm\n \n\n"														
														};

	/// <summary>
	/// Eighty-one tips, one per gallery item at the same index. Most are two lines joined by a
	/// single \n. A few are a single line with a trailing \n, such as index 25, "Occhio alle
	/// chele.\n", which sits beside Granchio at 25 in galleryShortNames. Tips for characters and
	/// enemies say how to use or face them. Tips for obstacles say whether to jump, dodge or break
	/// them. Tips for items and weapons lean toward jokes.
	/// </summary>
	public static String[] galleryTips = new String[] {
																"Finn si sente meglio quando non\nsta morendo. Cerca di non farlo morire.",
															"La sua abilità cambia in fase di\nboss o con resistenza al limite!",
															"Assicurati di convocarla se vuoi\nvedere andare a fuoco qualcosa!",
															"È una magnifica orchidea. Devi\nsolo conoscerla meglio.",
															"Quando le cose non vanno\nchiama James per risolverle!",
															
															"Se hai le tasche vuote\nTontoloca ti riempie il portafogli.",
															"Se Finn è inguaiato, meglio farsi aiutare\nda Lady e dai suoi poteri aerei.",
															"Meno l'armatura è maltrattata\npiù Finn la può usare!",
															"Il fatto è che la manipolazione\ndel tempo può tornare comoda.",
															
															"Finn può facilmente colpire i polli\ndel mago, invece di schivarli.",
															"La tua scommessa vincente è\ncontinuare a spostarti.",
															"Si fa un po' prendere dai\nfulmini. Continua a spostarti!",
															"Prova a pestarlo mentre \nti sfreccia davanti!",
															"Trova il tempo tra gli attacchi\nper mollargliene uno sul muso!",
															
															"Sta' alla larga da quella bocca\no la Bestia ti papperà per cena",
															"Vedi se ti riesce di capire dove\ncolpirà anticipandone le mosse.",
															"Può essere rispedito ai boss\nche lanciano i poveretti.",
															"Nonostante l'apparenza feroce\nlo scontro non gli interessa.",
															
															"Arrivano di corsa, quindi preparati\nad accoglierli con un bel dritto!",
															"Non è che un innocente spettatore.\nNon farci caso.",
															"Il suo pugno è letale, e tu stai \npronto con uno ancora più potente!",
															"Il loro movimento ti può atterrare\nma tu mira al centro.",
															"Meglio girarci intorno, o sennò\nmollargli un dritto nel trippone!",
															
															"Si vedono sempre gli occhietti\nfar capolino da dentro il forziere.",
															"Non è tempo di ballare, perché\ndevi farti strada a forza di pugni!",
															
															"Occhio alle chele.\n",
															"Meglio stargli alla larga, finché \nnon è a tiro per un pugno.",
															"Osserva la sua picchiata e colpisci\nquando il muso è ben in vista!",
															"Si può sganciare un pugno al teschio\nuna volta superato il viscidume.",
															
															"Non lasciarti trasportare; meglio\nsaltare l'ostacolo e proseguire.",
															"Le spade sono ideali per trattare\ncon simili oggetti.",
															"Finn può saltare ma non così alto...\n",
															"Alla fin fine, Finn può sempre\nimboccarla dall'estremità curva.",
															"Impossibile da superare se non\nscavalcandolo o attraversandolo.",
															"È un oggetto delicato... Un colpetto\ndovrebbe bastare!",
															"Si potrebbe usare la porta, ma\nè molto meglio sfondarlo!",
															"Più o meno come una roccia\nda frantumare allo stesso modo!",
															"Meglio non usare questa barca.\nHa troppe falle.",
															"Da consumare crudi o a vapore.\nCome più ti piace!",
															"Meglio evitarlo, se non vuoi\nfinire... sommerso.",
															"Si avvicinano rapidi, quindi occhio\nquando si è all'interno dei mostri.",
															"Non colpire, a meno che tu non\nvoglia un mano piena di aculei!",
															"Supera con un balzo i rifiuti, amico!\nMa sfondarli potrebbe anche funzionare.",
															"Colpirli provocherebbe un vero caos.\nMeglio evitare.",
															"Non fermarti sotto quelle colonne\npericolanti. Non è sicuro.",
															"In assenza di cervello i pugni\nnon sono un problema!",
															"Vedi tu se usare la porta\no un'ascia da battaglia.",
															
															"Per acquisire velocità usa \ntutte quelle che puoi.",
															"Aggiungi un po' di senape al\nmiele per un tocco dolce-speziato!",
															"Se ti piacciono i cibi gustosi, \nprovalo con zucchero d'acero!",
															"Sfregargli il pancino porta fortuna.\n ",
															
															"Dovrebbe abbinarsi bene al gelato\nC'è una buona probabilità.",
															"Non sono magiche, ma quella\nalla ciliegia è squisita.",
															"Raccogline un bel po' e tenta\ndi sbloccare altri portali!",
															"Bello raccoglierle quando\nti danno continuamente addosso.",
															
															"Rende la prossima missione\ndi salvataggio una sciocchezza!",
															"La scelta giusta se hai bisogno di\nuna dose di potenza distruttiva.",
															"Ora basta calpestarle per\nspappolare le cose!",
															"Questo ti darà un'altra possibilità\nla prossima volta che Finn è nei guai.",
															"Le missioni di raccolta diventeranno\nuna passeggiata!",
															
															"Ti senti solo? Vorresti con te un \namico? Allora indossa uno di questi!",
															"Ricarica immediatamente il tuo pugno \ne andrai sempre a segno!",
															"Con i pugni caricati abbatterai\ni boss con meno colpi!",
															"Non proprio un'idea brillante\nse hai il terrore dei polli.",
															
															"Sembra che l'oro aumenti \nsfoggiando questo gioiellone!",
															"Una scelta comoda se la\ncorsa è lunga!",
															"Ottieni subito un cuore extra\nappena le indossi.",
															"E ti rende pure imbattibile!\nCerca di rompere un sacco di cose.",
															"Raggiungerai gli altri nell'inseguimento\ndei cattivi in un baleno!",
															"Gli amici saranno davvero felici di \nvederti avvolto in quel maglione.",
															"Ora gli amici stanno proprio\ncercando di far colpo!",
															"Va bene per ottenere l'abilità di un\namico a cui tieni.",
															"Se si rompe sono cavoli, quindi\nabbine cura.",
															"Meglio tenerla in freezer\nquando non si usa.",
															
															"Attento a non beccartelo su un piede!\n",
															"Non abbatterti se subito non \nriesci. Ti devi esercitare parecchio.",
															"Ideale per la sera!\n",
															"Se Marceline ti becca a usare il suo\nbasso ti accoppa!",
															"Rebbi all'esterno.\n",
															"Tienila vicina alla testa se non\nriesci a farla roteare.",
															"Andrebbe bene come bastone da\npasseggio, se Finn fosse un matusa."
															};
													
	/// <summary>
	/// Cutscene lines in play order. Each begins with a speaker line ending in \n: a name with a
	/// colon, such as "Finn:" or "Totem temporale:", or "???" while the second speaker is still
	/// unnamed. That speaker is "???" at indices 1, 3, 5 and 7. At index 8 the label becomes the
	/// name, and the text is the character stating it, so the label switch and the reveal happen in
	/// one entry. Most entries end in empty or single-space lines. The lines form one running
	/// conversation, so they must keep their order.
	/// </summary>
	public static String[] cinematicText = new String[] { 
														"Finn:\nEhi, che sta succedendo laggiù?\nMeglio controllare!\n",
														"???\nNo, no, nooo! Pazzooo!\n\n",
														"Finn:\nEh?\n\n",
														"???\nNoo! Ti rendi conto di cosa hai fatto?!\n\n",
														
														"Finn:\nChe? Ci conosciamo?\n\n",
														"???\nMi hai colpito e mandato in\nfrantumi!\n",
														"Finn:\nOh, ti ho colpito solo perché sei\nun tipo malvagio. Qual è il problema?\n",
														"???\nSTUPIDO UMANO!\nNon sono cattivo! Sono...\n",
														"Totem temporale:\nIl Totem temporale!\n\n",
														
														"Finn:\n... ne sei proprio sicuro? A me sembri cattivo.\n\n",
														"Totem temporale:\nBe', e invece no! Sono la rappresentazione\nvivente di tutte le gesta eroiche di Ooo. \nDistruggendo me, hai distrutto anche quelle!",
														"Totem temporale:\nOra l'intero flusso temporale\nè ingarbugliato! Devi sistemarlo, umano.\n",
														
														"Totem temporale:\nraccogli le schegge temporali e ricostituisci la storia.\nE poi recuperare quel che resta del mio povero\ncorpo sconquassato e rimettermi insieme!",
														"Totem temporale:\nSe non lo fai, nulla più esisterà della vita che conosci\ne in questo mondo indifeso che tu chiami casa\nregnerà il caos!",
														
														"Finn:\nEggià, credo ancora che tu sia malvagio.\n\n",
														"Totem temporale:\nIo vedo il futuro! Mi hai già detto\nche lo farai in futuro, e quindi lo dovrai fare!\n ",
														
														"Totem temporale:\nFidati. Per gli umani normali, il tempo e i suoi misteri\nappaiono assai misteriosi e incomprensibili.\nAdesso VAI!",
														"Finn:\nIl tempo? Non è poi così difficile. Ce la posso fare.\nTieniti forte, Totem temporale!\n",
														
														"Totem temporale:\nOh, bene! Ottimo lavoro! Già mi sento\npiù forte!\n",
														"Totem temporale:\nSì, sì! Lo senti anche tu?\nLo senti, umano?\n",
														"Finn:\nMmm, ho un po' di prurito.\n\n",
														"Totem temporale:\nSì, talvolta il tempo da questa sensazione.\n\n",
														
														"Totem temporale:\nORA VA! Vai a cercare quel che resta di me\nprima che sia troppo tardi!\n",
														"Totem temporale:\nMagnifico! Sto cominciando a tornare\nme stesso!\n",
														"Totem temporale:\nE PRESTO SARÒ ABBASTANZA\nFORTE DA...\n",
														"Totem temporale:\nEhm... Ecco... SÌ, ottimo! Ottimo lavoro!\n\n",
														
														"Finn:\nLe cose stanno diventano piuttosto strambe là fuori.\nSicuro che stiamo sistemando il flusso temporale?\n",
														"Totem temporale:\nCerto che sì! Assolutamente!\n\n",
														"Totem temporale:\nMagnifico! MAGNIFICO!\nRieccomi! Ho riacquistato tutte le mie forze!\nOra posso continuare a realizzare il mio...",
														
														"Finn:\nA me sembra che il mondo sia ancora sottosopra!\nNon credo che sia sistemato.\n",
														"Totem temporale:\nNaaa, è a posto!\n\n",
														"Finn:\nAh, be'...\n\n",
														"Totem temporale:\nSì... no... Va tutto bene!\nBe', chiaro che ci saranno qua e là dei punti \nancora da sistemare, ma nell'insieme...",
														
														"Totem temporale:\nProprio così, pare che alla fine le cose\nsi siano sistemate.\n",
														"Totem temporale:\nHehe! Giappete! Niente male...\n\n",
														"Finn:\nSarà, ma senza essere un guardiano del tempo\ne dello spazio, a me pare che non sia cambiato nulla!\n",
														
														"Totem temporale:\nEvabbé! D'accordo! Avermi rimesso insieme\nnon ha risolto la questione tempo. E manco\nso più di cosa si trattasse...",
														"Totem temporale:\nSolo, era stranissimo essere tutto scombinato!\n\n",
														"Finn:\nBe' preparati a riprovare quella sensazione, \nbugiardo matricolato!\n",
														"Totem temporale:\nUN MOMENTO, UMANO!\nPrima di fare qualcosa di stupido!\n",
														"Totem temporale:\nOra che sono di nuovo intero, mi puoi portare con te!\nE forse insieme riusciremo a districare il mondo da \nquesto...",
														"Totem temporale:\nSPAZZATEMPO\n\n"
														};
														
	/// <summary>
	/// Six quest labels in capitals. Index 0, "MISSIONE N.", ends in "N." with no exclamation mark.
	/// The other five are imperative headings ending in "!": collect, chase, deliver, rescue and
	/// showdown. The five headings follow one another with no gaps, so the kinds run from index 1
	/// to 5.
	/// </summary>
	public static String[] questTypes = new String[] { 
																		"MISSIONE N.",
																		"RACCOGLI!",
																		"INSEGUI!",
																		"CONSEGNA!",
																		"SALVA!",
																		"RESA DEI CONTI!"
																	};											
												
	/// <summary>
	/// Fifty-five entries: role titles separated by runs of empty strings. Two empty strings come
	/// before the first title, and the runs between titles hold two to five. For example, five
	/// empty strings sit between "Presidente musicale" and "Producer di successo", and four between
	/// "Belle voci" and "Tester in capo". All the spacing is carried by position, so adding one
	/// element between titles moves every later title down by one. The last element is a trademark
	/// line. The comma after it is allowed by C# array initializers and adds no element.
	/// </summary>
	public static String[] credits = new String[] {"",
													 "",
													 "Direttore creativo",
													"",
													 "",
													 "Bravo disegnatore",
													"",
													 "",
													 "Presidente musicale",
													 "",
													"",
													"",
													"",
													"",
													"Producer di successo",
													 "",
													 "",
													 "Autore carismatico",
													"",
													 "",
													 "Belle voci",
													"",
													 "",
													"",
													 "",
													 "Tester in capo",
													"",
													 "",
													 "Tester gamma",
													"",
													"",
													"",
													 "Gente produttiva",
													"",
													"",
													"",
													 "Localizzatore",
													"",
													"",
													"Un altro produttore",
													"",
													"",
													 "Guru partnership",
													"",
													"",
													"Mago del 12° livello di strategia",
													"",
													"",
													"Ufficiale giocatore in capo",
													"",
													"",
													"Il Veep",
													"",
													"",
													"SPAZZATEMPO e tutti i relativi personaggi ed elementi sono marchi di e protetti da © TallaVex.",
													};
													
	/// <summary>
	/// One flat array of labels for menus, options, pause, results, statistics, gallery categories
	/// and prompts. Some labels are split across two neighbouring entries, such as "CONTINUA"
	/// followed by "a giocare" and "SMETTI" followed by "di giocare". Each toggle state is its own
	/// string: "COMANDI: INCLINA" and "COMANDI: TOCCA", "VOCI: SÌ" and "VOCI: NO". Some text
	/// repeats: "Esci" appears twice, and "ROBA DIVERTENTE" and "DRITTA:" copy generalMenu. A
	/// search by text therefore returns the first copy, which may not be the one wanted. Only
	/// "Nuovo oggetto\nin galleria!\n" contains line breaks.
	/// </summary>
	public static String[] miscMenu = new String[] {
													"Parti in missione!",
													"Libro",
													"Opzioni",
													
													"Crediti",
													"ALTRO",
													"Galleria",
													"Obiettivi",
													"Classifiche",
													"Altro",
													"COMANDI: INCLINA",
													"COMANDI: TOCCA",
													
													"VOCI: SÌ",
													"VOCI: NO",
													"Lingua",
													"VALUTA",
													"INFORMATIVA SULLA PRIVACY",
													"TERMINI DI UTILIZZO",
													
													
													"COMPLETATO!",
													"Gioco in pausa!",
													"Riprendi",
													"CONTINUA",
													
													"a giocare",
													"Esci",
													"SMETTI",
													"di giocare",
													
													"Salva",
													"Salva ed esci",
													"Esci senza salvare",
													
													"MISSIONE",
													"COMPLETA",
													"ACCELERA",
													"Totale:",
													"RECORD",
													"NUOVO MIGLIOR PUNTEGGIO!",
													"Risultati",
													"VITTORIA!",
													"SCONFITTA!",
													"Seleziona un potenziamento!",
													
													"Passi",
													"Completato",
													"Missioni",
													"FATTO",
													"Statistiche",
													"Missioni compiute:",
													"Passi fatti:",
													"Oggetti colpiti:",
													"Tempo giocato:",
													"FILMATI",
													"CONSIGLI",
													
													"Sì",
													"No",
													"Vai!",
													"Indietro",
													"OK",
													"RIGIOCA",
													"Esercizio",
													"Mappa",
													"Esci",
													"Continua",
													"Toccami!",
													"Nessun danno",
													"Miglior tempo",
													"Tempo da battere",
													"Amici",
													"Furfanti",
													"Cattivi",
													"Ambientale",
													"Oggetti",
													"Equipaggiamento",
													"Armi",
													
													"ROBA DIVERTENTE",
													"DRITTA:",
													"Malvagio no...",
													"Il tempo dà prurito",
													"Funziona!",
													"Sottosopra",
													
													"Vuoi davvero uscire dal gioco?",
													"Nuovo oggetto\nin galleria!\n",
													"Grande!",
													"Mancato!",												
													
													"Caricamento"
													};
													
	
}
