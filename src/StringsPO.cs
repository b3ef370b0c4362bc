/// <summary>
/// Holds the game's Brazilian Portuguese text as public static string arrays and has no methods, so
/// each string is reached by array name and index. Position is the key: several arrays run in
/// parallel and must keep the same length and order, such as powerupName with powerupDescriptions,
/// randomHints with randomHintShort, contexualHints with contextualHintShort, and
/// galleryShortNames, galleryDescriptions, galleryFacts and galleryTips, with galleryLongNames
/// holding two entries per gallery item. Line breaks are written as \n, and many entries end in
/// extra \n to reach a fixed line count. Blank lines inside the initializers only group entries
/// visually and never shift an index.
/// </summary>
public class StringsPO 
{
	/// <summary>
	/// Power-up descriptions, 29 entries, parallel to powerupName: index i here describes the
	/// power-up named at index i there, so inserting or removing one entry without the matching
	/// change in the other array shifts every later description onto the wrong name. Index 0 pairs
	/// with the "N/A" name and holds a prompt to tap a power-up rather than an effect. Each entry
	/// contains exactly one \n, so it always renders as two lines; one-line texts such as index 14
	/// end in a trailing \n to keep that shape. Indices 7, 8 and 28 share the same text, and so do
	/// 18 and 27.
	/// </summary>
	public static string[] powerupDescriptions = 
	{
		"Toque em um power-up\npara ver a descrição.",
		"Pisoteadas podem\nquebrar tudo!",
		"Dê um soco poderoso\nmais rápido!",
		"Encha o medidor de\ntesouro mais rápido!",
		"Socos tunados são\nsuperpoderosos!",
		"Atrai a grana para\nvocê!",
		"Recupere sua saúde\napós cada missão!",
		"Adiciona um coração à\nsua saúde!",
		"Adiciona um coração à\nsua saúde!",
		
		"Vá mais longe e mais rápido\ncom pads de reforço!",
		"Todos os monstros viram\nfrangos em missões.",
		"Ataques de amigos são\nmais poderosos!",
		"Chegue rapidamente ao\nseu próximo destino!",
		"Facilita a próxima luta\ncom o chefe.",
		"Recupera toda a saúde perdida!\n",
		"Durante uma missão, todo\nsoco é totalmente tunado!",
		"O escudo de Flambo o\nprotege do próximo golpe!",
		"Receba um amigo\naleatório!",
		"Jake aparece mais\nvezes!",
		
		"Ganhe o dobro de fragmentos\nna próxima missão!",
		"Desbloqueie uma página\nda galeria!",
		"Ganhe três power-ups\nno próximo tesouro!",
		"Receba uma arma\naleatória.",
		"Pisoteadas às vezes\ncriam ondas de choque!",
		"Atrai colecionáveis!\n",
		"Não derrube sua arma\nao receber um dano.",
		"Jake aparece mais\nvezes!",
		"Mais monstros aparecerão\npara os golpes.",
		"Adiciona um coração à\nsua saúde!"
	};
	
	/// <summary>
	/// Power-up names, 29 entries, parallel to powerupDescriptions by index; for example index 1
	/// "Botas\nPontiagudas" goes with the stomp description at index 1 there. Every name contains
	/// exactly one \n, so each is two lines; one-word names such as "Ombreiras\n", "Telefone\n" and
	/// "Cotoveleiras\n", as well as the "N/A\n" placeholder at index 0, carry a trailing \n to keep
	/// that two-line shape. The blank lines split the entries into 9, 10 and 10, the same split as
	/// the description array, which helps when checking that the two still line up.
	/// </summary>
	public static string[] powerupName = 
	{
		"N/A\n",
		"Botas\nPontiagudas",
		"Bracelete\nde Poder",
		"Nariz\nDourado",
		"Luva\nMáxima",
		"Aspirador\nde Tesouro",
		"Olho\ndo Desejo",
		"Ombreiras\n",
		"Suéter\nRosa",
		
		"Varinha\nveloc.",
		"Spray\nde Frango",
		"Cara Legal\nÓculos",
		"Suco\nEnergizante",
		"Pó\nTolo",
		"Palavras\nGentis",
		"Suco\nde Poder",
		"Escudo\nde Fogo",
		"Telefone\n",
		"Bracelete\nda Amizade",
		
		"Frag Tempo\nSplicer",
		"Galeria\nPágina",
		"Agarrar\nSacola",
		"Arma\nCabeça",
		"Botas\nde Metal",
		"Eletricidade\nEstática",
		"Super\nCola",
		"Laços\nIrrompíveis",
		"Queijo\nFedorento",
		"Cotoveleiras\n"
	};
	
	/// <summary>
	/// Full tutorial lines, 10 entries, each holding exactly three \n so every one spans four
	/// lines, with shorter texts padded by trailing \n. Indices 1 and 2, 3 and 4, and 5 and 6 are
	/// pairs that differ only in the control instruction: the first of each pair speaks of tilting
	/// or tapping a side of the screen, the second of arrow, 'pular' or punch buttons, matching the
	/// two control options in miscMenu at 9 and 10. Index 0 is the opening line and 7 to 9 follow
	/// the drills, ending with the hold-to-charge punch.
	/// </summary>
	public static string[] tutorialText = 
	{
		"Pra cima deles, amigo!\nHora do nosso treino\nmatutino.\nVamos relaxar!",
		"Vamos praticar! Cuidado\npara não levar uma na cara.\nIncline para os lados\npara desviar.",
		"Vamos praticar! Cuidado\npara não levar uma na cara.\nUse os botões de setas\npara desviar.",
		"Salte as barricadas!\nToque o lado esquerdo\nda tela para mandá-los\naos ares.",
		"Salte as barricadas!\nToque o botão 'pular' para\nmandá-los aos ares.\n",
		"Golpeie algo!\nToque o lado direito\nda tela para dar\numa voadora!",
		"Golpeie algo!\nToque o botão de soco para\ndar uma voadora!\n",
		"Ok, chega de se exibir\nParece que todos estão\naquecidos.\n",
		"Uau, chega de treinar.\nEssa coisa aí na frente\nparece ser do mal. Ao ataque!\n",
		"É a sua chance, cara!\nSegure o botão de soco\npara dar um supermega\ngolpe!"
	};
	
	/// <summary>
	/// Short tutorial prompts, 9 entries, each holding exactly two \n so every one spans three
	/// lines. They follow the same tilt-versus-button pairing as tutorialText, at 0 and 1, 2 and 3,
	/// and 4 and 5, but the two arrays do not share indices: tutorialText has an extra opening line
	/// and 10 entries against 9 here. For example the tilt prompt is index 1 in tutorialText but
	/// index 0 here, and the hold-punch prompt is index 9 there but 8 here, so one index cannot
	/// serve both arrays.
	/// </summary>
	public static string[] shortTutorialText = 
	{
		"Incline-se\npara desviar!\n",
		"Aperte as\nsetas para\ndesviar!",
		"Use o botão\nesquerdo para\npular objetos!",
		"Toque o\nbotão 'pular'\npara saltar!",
		"Toque o lado\ndireito para\ngolpear!",
		"Toque o\nbotão de soco!\n",
		"Toque o meu\nrosto, cara!\n",
		"Hora de\ndetonar!\n",
		"Segure o botão\nde soco para\ntuná-lo!"
	};
	
	/// <summary>
	/// Random loading or pause hints, 24 entries, parallel to randomHintShort, where the same index
	/// gives the hint's short title. Each entry holds exactly three \n, so every hint spans four
	/// lines; shorter ones are padded with trailing \n, as in index 0 ending "\n\n". Adding a hint
	/// means adding its title at the same position in randomHintShort, or every later title shifts
	/// by one.
	/// </summary>
	public static string[] randomHints = 
	{
		"Ei, Finn! Esta é uma\ndica bem útil!\n\n",
		"Lembre! Não jogue mais\ndo que 24 horas por dia!\nFaz muito mal!\n",
		"Segure o botão de soco\npara um golpe poderoso!\nAcabe com esses malucos!\n",
		"Ei! Você sabe o que é melhor\nque este jogo?\nHmm, não consegui pensar\nem nada também.",
		"Qual é o seu tipo favorito\nde ataque especial?\nO meu é um sanduíche!\n",
		"Puxa, cara! Eu tinha uma\ndica bem legal pra você,\nmas esqueci.\n",
		"Tente power-ups diferentes\npara saber o que funciona\nmelhor! Eu adoraria\noferecer um sanduíche.",
		"Golpeie os vilões sem parar\ne não morra!\n\n",
		"É difícil ter dicas\no tempo todo!\nPor que VOCÊ não\nme dá algumas?",
		"Jogue de cabeça para baixo\ne talvez algo\nespecial aconteça!\nOu talvez não...",
		"Alguns chefes atiram frangos\nem você. Jogue-os de volta\nna cara deles. Depois,\né hora de detonar!",
		"Se estiver com sede, beba\nágua geladinha!\nFaz bem para os ossos.\n",
		"Aperte 'pular' nos ares e\ndê uma pisoteada poderosa!\n\n",
		"Confira na Galeria as\nnovidades em itens, equipamentos\ne armas!\n",
		"Use meu ataque especial quando\ntiver somente um coração\ne eu farei algo\nincrível!",
		"Não se esqueça de ler as dicas!\nEssa sim é uma\nboa dica!\n",
		"Parece que há tesouro\nespalhado! Dê um soco\ne ponha as mãos na grana!\n",
		"Preencha seu medidor de tesouro\ne ganhará um power-up\nquando terminar sua missão!\n",
		"Se estiver com dificuldade\npara se virar, talvez deva\ntreinar um pouco!\n",
		
		"Sei que às vezes parece\nque o mundo está contra você\nPorque basicamente\nestá.",
		"Ei, Finn! Qual é o seu\ncolecionável favorito?\nO meu é o sanduíche!\n",
		"Quanto mais se esforçar, mais\nrecompensas receberá!\n\n",
		"Quando você é derrotado,\nperde suas melhores armas.\nNão deixe de apreciar cada\nmomento.",
		"Todo vilão tem uma\nfraqueza! Se treinar\nbastante, o ponto fraco\nserá você!"
	};
	
	/// <summary>
	/// Short titles for randomHints, 24 entries, matched by index: index 1 "24 horas" titles the
	/// hint about playing no more than 24 hours, and index 9 "De cabeça para baixo" titles the
	/// upside-down hint at index 9 there. The blank lines here split the entries 9, 10 and 5 while
	/// randomHints splits them 19 and 5, so the groups do not mark matching boundaries and
	/// alignment has to be checked by counting indices. Titles are single-line, with no \n.
	/// </summary>
	public static string[] randomHintShort = 
	{
		"Útil",
		"24 horas",
		"Soco",
		"Melhor que",
		"Melhor ataque",
		"Boa dica",
		"Power-ups",
		"Não morra",
		"Diga",
		
		"De cabeça para baixo",
		"Frangos",
		"Água gelada",
		"Pisoteio",
		"Galeria",
		"Um coração",
		"Leia as dicas",
		"Tesouro espalhado",
		"Medidor de enchimento",
		"Pratique!",
		
		"Mundo inteiro",
		"Colecionáveis",
		"Esforce-se",
		"Equipamentos perdidos",
		"Fraqueza"
	};
	
	/// <summary>
	/// Contextual hints, 22 entries, parallel to contextualHintShort, which holds the short title
	/// at each index. Indices 9 to 15 are empty strings in both arrays, so the later texts keep
	/// fixed positions: index 16, "Uau, essa foi difícil", pairs with the title "Difícil" at 16.
	/// Each non-empty entry holds exactly three \n and spans four lines. Index 4 refers to a
	/// practice button and index 7 to carrying a friend, so they read as hints tied to a situation
	/// rather than random ones.
	/// </summary>
	public static string[] contexualHints = 
	{
		"Você pode atravessar\nqualquer coisa se tiver\numa arma!\n",
		"Ei, você não pode sair por aí\ngolpeando cactos, cara.\n\n",
		"Não se esqueça de me usar\ncomo um ataque especial!\nVocê vai se dar bem, eu prometo!\n",
		"Cara, você precisa melhorar\nesse golpe se quiser acabar\ncom eles!\n",
		"Esse chefe é mesmo durão!\nVocê pode desafiá-lo\nimediatamente tocando\no botão de prática!",
		"Força, cara!\nVocê fará melhor da\npróxima vez.\n",
		"Cara, você é bom mesmo\nneste jogo! Tem certeza que\nnão está trapaceando?\n",
		"Melhor desviar das coisas\nse estiver levando um amigo.\nÉ difícil dar socos quando\nsuas mãos estão cheias.",
		"Volte a áreas em que já\nesteve. Pode encontrar\ncoisas novas.\n",
		string.Empty,
		
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		"Uau, essa foi difícil.\nBom trabalho, cara.\n\n",
		"O estrago foi grande\nnessa luta!\nSeu rosto nunca esteve\ntão irado.",
		"Você vai sentir essa pela\nmanhã... Se é que existe\nmanhã aqui. Não sei como\nfunciona esse vórtice de tempo.",
		"Uau! Esses movimentos\nforam perfeitos.\nTem treinado\nsem mim?",
		"Você mostrou àquele chefe\nquem manda.\n\n",
		"Você detonou aquele\ncara!\n\n"
	};
	
	/// <summary>
	/// Short titles for contexualHints, 22 entries matched by index, with the same empty slots at 9
	/// to 15; that range is seven entries here although the blank line in the source falls after
	/// index 8, one earlier than in contexualHints. Examples: index 4 "Botão de prática" titles the
	/// hint about challenging a boss through the practice button, and index 21 "Sentiu" titles
	/// "Você detonou aquele cara!". Titles carry no \n.
	/// </summary>
	public static string[] contextualHintShort = 
	{
		"Atravesse",
		"Cactos",
		"Ataque de amigo",
		"Melhore",
		"Botão de prática",
		"Força",
		"Trapaças",
		"Evite excessos",
		"Jogue novamente",
		
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		"Difícil",
		"Danos da batalha",
		"Dor matinal",
		"Movimentos perfeitos",
		"Quem manda",
		"Sentiu"
	};	
	
	/// <summary>
	/// Map screen labels, 12 single-line entries with no \n. Among them are difficulty names
	/// (Normal, Difícil, Maluco) and labels such as "Missões!", "Presentes" and "Chefe". This array
	/// is independent of the others, so the identical word "Difícil" in contextualHintShort is a
	/// separate string and editing one leaves the other unchanged.
	/// </summary>
	public static string[] mapMenu = 
	{
		"Portal",
		"Normal",
		"Difícil",
		"Maluco",
		"Mistura",
		"Bônus",
		"Intro",
		"Missões!",
		"Presentes",
		"Melhor",
		"Pontuação",
		"Chefe"
	};
	
	/// <summary>
	/// Portal descriptions for the map, 22 entries. Each holds exactly three \n and spans four
	/// lines, with padding through trailing \n, as in index 0 "Repetir intro\ncomo se
	/// fosse\nontem.\n". Some lines keep a space before the \n, which becomes part of the rendered
	/// line. Index 0 offers a replay of the intro and the rest describe portals, so the position of
	/// each text is tied to a particular portal.
	/// </summary>
	public static string[] mapDescriptions = 
	{
		"Repetir intro\ncomo se fosse\nontem.\n",
		"Provavelmente, um monte de\nperigosas\ne incríveis coisas\natravés deste portal.",
		"Você conhece esse\nbobão? Sinto\nque existe história\naqui.",
		"Novas áreas! Novos\nperigos! É\nmeio assustador, \nna verdade.",
		"Tomara que este \nGuardião Gumball\nseja capaz de entender nossos\nnobres atos.",
		"Este portal tem\num cheiro horrível,\nmano! Me avise quando \nisto terminar.",
		"Eu posso sentir a presença de uma\nforça tenebrosa do\noutro lado deste \nportal... ",
		"Eu amo o cheiro de \ndoces pela\nmanhã.\n",
		"Algo nesta\nfera não parece\nnormal.\n",
		"Coloque suas botas\nJake. Isto\nvai ficar feio!\n",
		"Parece que nosso\namigo aprendeu\nalguns novos\ntruques.",
		"Eca! Sei não,\nesse aí parece\nbem nojento.\n",
		"Este guarda não\nparece muito\nfeliz em nos ver,\ncara!",
		"Desta vez, este está me causando\narrepios e \ncalafrios.\n",
		"Este Guardião\nGumball está liberando \numas vibrações\nmuito loucas.",
		"Esses portais são\ntodos estranhos, mas\neste é o mais\nesquisito!",
		"Eu vou esmagar\naquela Besta! Vamos festejar\ndançando muito!\n",
		"Hmm... Esse\nnão parece tão\nruim. Na verdade\nparece legal. PERAÍ.",
		"Sinto que\nalguém aqui\nquer nos cobrir\nde lodo verde!",
		"É hora de testar todos \nos meus conhecimentos\nde batalha!\n",
		"Serão precisos mais\ndo que uns bons\ngolpes para\nsobreviver!",
		"Cuidado, Finn!\nNada que entrou\nnaquele portal\nsaiu inteiro."
	};

	/// <summary>
	/// Map dialogue lines, 21 entries. Indices 0 to 6 read as an exchange, index 0 asking what was
	/// done and index 1 answering, so reordering them breaks the conversation. Indices 7, 13, 14
	/// and 15 are empty strings that keep the later lines at fixed positions. Each non-empty entry
	/// holds exactly three \n and spans four lines, with short replies such as "Por mim tudo
	/// bem.\n\n\n" padded to that height.
	/// </summary>
	public static string[] mapDialog = 
	{
		"O que você fez, cara?\n\n\n",
		"O quê? Fiz o que você\nmandou!\n\n",
		"Bem, fomos sugados\natravés de um enorme e assustador\ntipo de portal... \n",
		"Uau, cara, que doideira \né aquilo? \n\n",
		"Não sei... tenta tocar nele\n\n\n",
		"Hmm. Aquelas coisas roxas\nparecem ser importantes. Bem, vamos\nprocurar por mais delas. \n",
		"Este lugar me dá medo.\nVamos ver o que está\nacontecendo.\n",
		string.Empty,
		"Sinto que a esponja do\ntempo está se expandindo!\nIsso com certeza trará mais\nameaças.",
		"O que é isso? Uma linha\nde tempo paralela em que\nas coisas são mais difíceis?\nExcelente!",
		"Uma boa escolha\nse você quiser\nmorrer mais cedo!\n",
		"Por mim tudo bem.\n\n\n",
		"Não tenho medo de nada!\n\n\n",
		string.Empty,
		string.Empty,
		string.Empty,
		"Você desemaranhou\na segunda linha do tempo.\nMas espere...\n",
		"Ah, não! Parece que\na linha do tempo maluca\nfinalmente emergiu!\n",
		"Só se estivesse louco\nvocê iria encará-la...\n\n",
		"Se está procurando\nalguém maluco,\nFinn é o cara certo!\n",
		"Sou todo maluco...\nEm nome da justiça.\n\n"
	};
	
	/// <summary>
	/// Two heading labels, the same texts as miscMenu indices 70 and 71; they are separate array
	/// entries, so changing the wording in one place leaves the other copy as it was.
	/// </summary>
	public static string[] generalMenu =
	{
		"CURIOSIDADES",
		"DICA PRO:"
	};

	/// <summary>
	/// Gallery short names, 81 entries, the index key shared with galleryDescriptions, galleryFacts
	/// and galleryTips, and with galleryLongNames at double the index. The blank lines split them
	/// 53, 9, 10 and 9. Names repeat: "Machado" sits at 20 and 77 and "Reforço" at 47 and 67, so a
	/// lookup by name cannot tell those items apart and only the index identifies an entry.
	/// "Gansinho  " and "Lady  " keep trailing spaces as part of their text.
	/// </summary>
	public static string[] galleryShortNames =
	{
		"Finn",
		"Jake",
		"PF",
		"PC",
		"J Baxter",
		"Gansinho  ",
		"Lady  ",
		"Traje de Jake",
		"Totem",
		"Mago Floresta",
		"Limãograb",
		"Maja",
		"Corvelho",
		"Guardião",
		"Besta",
		"Cav Grande",
		"Frango",
		"Urso",
		"Banana",
		"Coração",
		"Machado",
		"Olho Mau",
		"Gelatinoso",
		"Mímico",
		"Urso Festeiro",
		"Caranguejo",
		"Cabra",
		"Morcego",
		"Cav Gosma",
		"Tronco",
		"Rocha",
		"Árvore",
		"Açúcar",
		"Parede C.",
		"Xícara",
		"Parede D.",
		"Ruínas",
		"Barco",
		"Brócolis",
		"Gêiser",
		"Pedregulho",
		"Cacto",
		"Sucata",
		"Roc Quentes",
		"Pilar",
		"Caveiras",
		"Parede T.",
		"Reforço",
		"Sanduíche",
		"Bacon",
		"Gunter",
		"Torta",
		"Poção",
		
		"Fragmentos",
		"Palavras",
		"Pó",
		"Poder",
		"Espinhos",
		"Escudo",
		"Aspirador",
		"Brac Amizade",
		"Brac Poder",
		
		"Luva Máxima",
		"Spray",
		"Nariz",
		"Olho Desejo",
		"Ombreiras",
		"Reforço",
		"Velocidade",
		"Suéter",
		"Óculos",
		"Fone",
		
		"Espada D.",
		"Peixe-Esp",
		"Martelo",
		"Órgão",
		"Brilho",
		"Machado",
		"Spork",
		"Clube",
		"Pé"
	};

	/// <summary>
	/// Gallery long names, 162 entries, two per gallery item: item i uses entries 2i and 2i+1 as
	/// its two lines. For example item 4, short name "J Baxter", uses entries 8 and 9, "James" and
	/// "Baxter", and item 80, "Pé", uses 160 and 161, "Chute" and "Graveto". Items with a one-word
	/// long name, such as Maja at item 11, leave the second slot as string.Empty so the pairing
	/// stays even. Removing a single string shifts every later item by half a pair, so edits must
	/// add or remove two entries at once.
	/// </summary>
	public static string[] galleryLongNames =
	{
		"Finn",
		"o humano",
		"Jake",
		"o cão",
		"Princesa",
		"de Fogo",
		"Princesa",
		"Caroço",
		"James",
		"Baxter",
		"Gansinho",
		"Vizinho",
		"Lady",
		"Íris",
		"Jake",
		"Traje",
		"Tempo",
		"Totem",
		"Mago",
		"da Floresta",
		"Conde",
		"de Limãograb",
		"Maja",
		string.Empty,
		"Corvelho",
		string.Empty,
		"Guardião",
		"Chiclete",
		"A Besta",
		string.Empty,
		"Caveira",
		"Gosma Gigante",
		"Frango",
		string.Empty,
		"Urso",
		string.Empty,
		"Guarda",
		"Banana",
		"Coração",
		"Doce",
		"Machado",
		string.Empty,
		"Olho",
		"Demoníaco",
		"Cubo",
		"Gelatinoso",
		"Monstro",
		"Mímico",
		"Urso",
		"Festeiro",
		"Caranguejo",
		string.Empty,
		"Cabra",
		string.Empty,
		"Morcego",
		string.Empty,
		"Caveira",
		"Gosma",
		"Tronco",
		string.Empty,
		"Rocha",
		string.Empty,
		"Árvore",
		string.Empty,
		"Doce",
		"Açúcar",
		"Doce",
		"Parede",
		"Xícara",
		string.Empty,
		"Calabouço",
		"Parede",
		"Calabouço",
		"Ruínas",
		"Barco",
		string.Empty,
		"Brócolis",
		string.Empty,
		"Gêiser",
		string.Empty,
		"Lava",
		"Pedregulho",
		"Cacto",
		string.Empty,
		"Pântano",
		"Sucata",
		"Vapor",
		"Rochas",
		"Tumba",
		"Pilar",
		"Caveira",
		"Pilha",
		"Tumba",
		"Parede",
		"Reforço",
		"Ombreira",
		"Sanduíche",
		string.Empty,
		"Bacon",
		string.Empty,
		"Gunter",
		string.Empty,
		"Real",
		"Torta",
		"Poção",
		string.Empty,
		"Fragmentos de Tempo",
		string.Empty,
		"Palavras",
		"Gentis",
		"Pó",
		"Tolo",
		"Suco",
		"de Poder",
		"Botas",
		"Pontiagudas",
		"Escudo",
		"de Fogo",
		"Aspirador",
		"de Tesouro",
		"Bracelete",
		"da Amizade",
		"Bracelete",
		"de Poder",
		
		"Luva",
		"Máxima",
		"Spray",
		"de Frango",
		"Nariz",
		"Dourado",
		"Olho",
		"do Desejo",
		"Ombreiras",
		string.Empty,
		"Suco",
		"Energizante",
		"Varinha",
		"de Velocidade",
		"Suéter",
		"Rosa",
		"Cara Legal",
		"Óculos",
		"Telefone",
		string.Empty,
		
		"Demônio",
		"Espada",
		"Peixe-Espada",
		"Espada",
		"Gigante",
		"Martelo",
		"Órgão",
		"da Esperança",
		"Brilhante",
		"Espada",
		"Machado",
		"Baixo",
		"Alumínio",
		"Spork",
		"Clube",
		"de Balada",
		"Chute",
		"Graveto"
	};

	/// <summary>
	/// Gallery descriptions, 81 entries, indexed like galleryShortNames: index 0 describes "Finn"
	/// and index 80 describes "Pé". Entries vary between about three and five text lines, padded
	/// with trailing \n. The blank lines split them 53, 9, 10 and 9, the same split as
	/// galleryShortNames, so the blocks can be checked against each other group by group.
	/// </summary>
	public static string[] galleryDescriptions = 
	{
		"Apenas outro\naventureiro doce\ne bonitão com um\ncoração de ouro.\n",
		"O Melhor amigo do Finn.\nSempre a fim de aventura\n... se não estiver cansado...\nou com fome...\n",
		"Esta donzela animada\né a princesa e governante\ndo Reino de Fogo.\n\n",
		"A dama adorável,\nousada e cheia de\ncaroços sedutores.\n\n",
		"Quando alguém está\nse sentindo triste em\nOoo, ele surge com\nsua bola e sua famosa\nalegria para animar!",
		"Quase sempre, ele tem\ntudo que você acha\nque vai precisar!\n\n",
		"O lindo corcel colorido\nda Princesa Jujuba\ne a adorada esposa\nde Jake.\n",
		"Jake se transforma em\numa armadura para revestir\nFinn com um casulo\nprotetor.\n",
		"Uma relíquia ancestral\nde vidas passadas. É\ndifícil dizer o que esses\nolhos possam ter\ntestemunhado.",
		"Um mago de alianças\nquestionáveis.\n\n\n",
		"Cruel e geralmente\ndesagradável. Terrível.\n\n\n",
		"Ela é uma bruxa\nmalvada, acompanhada\npor seu próprio\nCorvelho.\n",
		"O fiel escudeiro de Maja.\n\n\n\n",
		"Os guardiões do\nReino Doce e sua\nmajestade, a Princesa\nJujuba!\n",
		"Um monstro poderoso\nnativo dos Pântanos\nde Vapor e temido por\ntodos que os habitam.\n",
		"Este monstro gigante\nchama de lar as profundezas\nda Cripta de Ossos.\n\n",
		"Esta coisinha\npode ser sua maior inimiga\nou sua melhor arma.\n\n",
		"Somente um ursinho\ngrande e macio no\nlugar errado e\nna hora errada.\n",
		"Os guardiões\ncobertos de chocolate\ne açúcar mais confiáveis\ndo castelo da\nPrincesa Jujuba!",
		"O tímido e crocante\npovo doce, cada um com\nseu próprio sentimento\ncarinhoso.\n",
		"Esse guarda-costas\nde gengibre é um cara\ndurão!\n\n",
		"Cuidado! Esses olhos\nassustadores nunca perderam\num concurso de encarada.\n\n",
		"Credo! Cuidado com\nessas bolhas grudentas.\n\n\n",
		"Um baú de tesouro\nnada comum. Esse\nmonstro vai\nzoar você!\n",
		"Quando o som se agita,\nesses ursinhos\nenlouquecem!\n\n",
		"Um caranguejo gigante\ndos Pântanos de Vapor.\n\n\n",
		"Esse pequeno vaqueiro é\ncheio de energia...\nEnergia caótica\ne destruidora.\n",
		"Não se engane com\nsuas carinhas fofas.\nEssas figuras são\nconfusão na certa.\n",
		"Cuspindo lama e\ncausando problema! Eles\npodem ser terríveis\na menos que você seja\nrápido.",
		"Um pedação de madeira.\nPode servir para\numa boa fogueira...\nOu um saco de pancadas!\n",
		"Levou milhões de anos\npara se formar e\nsegundos para detonar!\n\n",
		"Um carvalho poderoso!\nQue acabou virando\nfogueira.\n\n",
		"Três metros de perigo\nmentolado!\n\n\n",
		"Uma deliciosa parede robusta\nfeita de farinha\nintegral, confeitos e\nglacê real.\n",
		"Uma xícara gigante\napenas esperando\na camomila fumegante.\n\n",
		"Paredes de calabouço no\ncaminho? Tome fôlego\ne derrube-as!\n\n",
		"Sobras de um passado\ndistante e estruturas\nesquecidas.\n\n",
		"Este barco não está legal...\nestá com um baita furo.\nQue tipo de barco tem\nfuros?\n",
		"Uma verdura tão grande que\npoderia ser uma\nárvore.\n\n",
		"Um buraco cuspidor de lava.\nNojento.\n\n\n",
		"Os pedregulhos têm\nse dado bem há muito\ntempo! Hora de mostrar\nquem manda!\n",
		"Esses caras têm espinhos\nmalucos e enormes pelo\ncorpo.\n\n",
		"Que porcaria é essa?\nProblemas no pântano\nque você precisa\nresolver!\n",
		"Rochas fumegantes dos\nPântanos de Vapor. Elas\nestão fervendo.\n\n",
		"Um pilar ancestral que\niria cair em algum\nmomento. O problema\né que ele escolheu\nagora.",
		"Sua pilha de caveiras\nmoídas. Como todas\nas pilhas de caveiras,\nsão boas de socar!\n",
		"Uma parede de tumba\nque provavelmente tem\naranhas e lixo\ndentro.\n",
		"Uma engenhoca veloz\nideal para lhe dar\naquele reforço que\nvocê estava precisando.\n",
		"Um sanduíche delicioso\ncom pão macio e quentinho,\nalface crocante e\ntomates orgânicos\nfresquinhos.",
		"Tiras de bacon\ncrocantes, defumadas\ne deliciosas, prontas\npara uma panqueca\nDeu água na boca?",
		"O capanga mais fiel\ndo Rei Gelado.\n\n\n",
		"Um pedaço celeste\nde torta doce e cremosa\ncoberta com frutas\nvermelhas e recheada de\ngeleia decadente.",
		"Uma bebida refrescante\nsabor cereja\nque certamente irá\nmatar sua sede.\n",
		
		"Um pedaço de tempo,\nque se manifesta na forma\nfísica.\n\n",
		"Uma carta gentil e\nescrita com carinho\npor um bom amigo.\n\n",
		"Pó da casca da\nÁrvore de Pó Tolo. Ele é\nconhecido por deixar até\nos maiores monstros tontos\nquando inalado.",
		"Uma poção misteriosa\nque esquenta seu corpo\ninteiro de tanta raiva.\nÉ toda a raiva da\nmolecada de hoje.",
		"Sinto muito por quem\nfor pego embaixo\ndessas pequenas\ncriaturas.\n",
		"Cuspido pelo próprio\nFlambo, este escudo o\nprotegerá de todos os\nperigos.\n",
		"Vista essa belezinha e\nencontrará tesouros\nque jamais imaginaria\nencontrar!\n",
		"Beemo fez esses\nbraceletes especiais\npara dar sorte a\nFinn e Jake.\n",
		"Uma relíquia inestimável\nque dará a quem usá-la\nsocos mais potentes.\n\n",
		
		"O acessório supremo\npara socos mega\nultrapoderosos!\n\n",
		"Uma névoa sutil que\ntransforma qualquer\ncriatura em frango.\n\n",
		"Supostamente essa coisa\ntraz sorte, mas talvez haja\nalgo por trás...\n\n",
		"Essa relíquia esconde\nmuitos poderes\nmisteriosos...\n\n",
		"Prepare-se! Ganhe\nproteção extra com\nessas ombreiras\nmilitares.\n",
		"Um elixir geladinho e\npicante para não\nperder o ritmo!\n\n",
		"Um mago conferiu a\neste graveto o poder\nda velocidade!\nQuem usá-lo ganhará\nmais agilidade.",
		"Um suéter rosa feito\npor Jujuba para Finn\ncom um coração\ncosturado.\n",
		"Umas lentes escuras\niradas para rapazes\ne garotas descolados!\n\n",
		"Chame reforços! Quem\nirá ajudá-lo?\n\n\n",
		
		"A espada da família. Uma\nlâmina gigante e\nformidável extraída\ndo sangue do\ndemônio Kee-Oth!",
		"As propriedades cortantes\ndo peixe-espada foram\nusadas para criar uma\npoderosa arma aquática!\n",
		"Uma boa escolha\npara quem gosta\nde detonar as coisas\nde forma gloriosa.\n",
		"Um navio rosa-choque de\nde esperança para seus\ntripulantes, mas uma maldição\na quem está em seu caminho.\n",
		"Essa espada possui\nincríveis poderes cortantes...\nEla também brilha no escuro.\n\n",
		"O poderoso machado de Marcy!\nEsse instrumento\nmortal é\ninvencível.\n",
		"O máximo da engenhosidade,\nessa arma é uma\ncolher e também um\ngarfo.\n",
		"Apenas o seu bom e\nvelho graveto\nmágico.\n\n",
		"O pé no fim é útil\npara chutar o traseiro\ndos inimigos!\n\n"
	};

	/// <summary>
	/// Gallery facts, 81 entries, indexed like galleryShortNames. Each entry begins with "+ " and
	/// some hold two facts, each introduced by its own "+". The blank lines split them 53, 9, 9 and
	/// 10, unlike the 53, 9, 10 and 9 of the short names and descriptions, but the indices still
	/// match: index 71, the first of the last block here, is the phone fact and lines up with
	/// "Fone" at 71, the last of the third block in galleryShortNames.
	/// </summary>
	public static string[] galleryFacts = 
	{
		"+ O último\nhumano de Ooo.\n+ Cabelos lindos\n+ Os cabelos mais lindos",
		"+ Ele tem 28 anos\n+ Ele usa calças\ninvisíveis feitas de seda\nde aranha",
		"+ Suas emoções são\ntão fortes que\npoderiam explodir\no mundo todo!",
		"+ Sempre pronto para\num papo de mulher\n\n",
		"+ Ele sabe transformar\nsua bola em um chapéu\n+ Ele é o\nmelhor!",
		"+ Ele se veste\nmuito bem\n+ Esse ganso adora\nrimar!",
		"+ Jake e Lady\nformam uma boa dupla\nde viola!\n",
		"+ Finn consegue\nrespirar porque seu\nrosto está fora\nda boca de Jake",
		"+ Afirma ter\ncriado sozinho\na primeira cãibra na\nperna da história.",
		"+ Quando as leis da\nfloresta são desrespeitadas,\nele não demonstra\npiedade!",
		"+ Ninguém sabe\nao certo o que rola\nnaquela cabeça de\nlimão dele.",
		"+ Nada legal\n+ Ela não é legal\nnem com seu Corvelho!\n",
		"+ Ele tem duas formas;\num coelho-corvo\npreto e pequeno, e\numa forma humana",
		"+ Eles podem congelar\no tempo!\n\n",
		"+ Seu rabo é dividido\nem dois na ponta.\nEstranho, né?\n",
		"+ É como uma Caveira\nGosma grandona e\ncom duas motosserras.\n",
		"+ Sempre se metendo\nem problemas\n+ Alguns gostam de\nsaltar para trás",
		"+ Ele parece não\nligar para um pouco\nde algazarra\n",
		"+ Essas lanças doces\nparecem não ter\nmuita chance\ncontra um soco",
		"+ Finn não se\nprejudica ao encontrar\nesses caras\nsem querer",
		"+ Quase tão forte\nquanto Finn!\n+ Tem personalidade\nforte",
		"+ Tem um olho,\nalgumas chamas\ne é muito mal\n",
		"+ Enxerga com seus\ndois olhos flutuantes,\nmas quase não\nconsegue se mexer",
		"+ O Mímico pode\nassumir a forma\ndo que quiser\n",
		"+ Cada urso possui\num símbolo único\nde nascença\nna barriga.",
		"+ Caminham somente\nlado a lado\n+ Diretamente dos\nPântanos de Vapor",
		"+ Cabras jovens são\ncrianças\n+ Esta tem menos\nde um ano de idade",
		"+ Voam de forma\nnaturalmente acrobática\n+ Não gosta muito\nde companhia",
		"+ São altamente\nexplosivos\n\n",
		"+ Às vezes, as\npessoas dormem como\numa pedra\n",
		"+ Faz um bom trabalho\ncomo uma pedra\n\n",
		"+ Algumas dessas\nárvores estão na\nfloresta há\ncentenas de anos",
		"+ Alguns pirulitos\nsão pessoas doces,\nmas este é apenas um\nposte de luz",
		"+ Feito com 100%\nde açúcar e doce,\ncomo o resto do\nReino Doce",
		"+ Mais usado para\nbanhos de chocolate\n\n",
		"+ Paredes assim\nsão fortes, mas quebram\ncom uma boa pancada\nde qualquer arma",
		"+ Ruínas assim\nsão somente encontradas\nno calabouço\nsubterrâneo",
		"+ Esse tipo de barco\nera muito comum\nantes da guerra dos\nCogumelos",
		"+ Saúde para o\nseu coração!\n+ Parece uma\narvorezinha",
		"+ Dispara o suco\nácido do monstro\npara ajudar a\ndigestão.",
		"+ Um pedregulho feito\nde lava!\n+ Sonha em\nperseguir aventureiros",
		"+ Não há como quebrar\nisso sem algum\ntipo de arma\n",
		"+ Esse obstáculo\ncruza o caminho\ntodo\n",
		"+ Lançam vapor\npara atrapalhar sua\nvisão, por isso,\ncuidado",
		"+ A Cripta está bem\nsozinha. Eles só\nservem para enfeite\n",
		"+ Acabaram com\nmais caveiras do que\nesqueletos, então\ntiveram que empilhá-las",
		"+ Pode quebrar\ncom uma arma\n+ Parece um tipo de\nrosto",
		"+ Aparecem no\ncaminho durante\nperseguições\n",
		"+ Jake é tipo um\nexpert em sanduíches\n\n",
		"+ Jake adoraria\num pouco de\nbacon\n",
		"+ O melhor amiguinho\ndo Rei Gelado\n\n",
		"+ A maior delícia\nde toda a Ooo\n\n",
		"+ Tem sabor de cereja!\n\n\n",
		
		"+ Difícil saber qual\né do passado e qual\né do futuro.\n+ O tempo é estranho.",
		"+ Finn recuperará sua\nsaúde\n+ Possivelmente escrito\npela Princesa de Fogo",
		"+ Frequentemente usado\npara sabotar adversários\nantes de um jogo de\nxadrez.",
		"+ Esse suco potente\né feito com os\ntemperos mais\napimentados!",
		"+ Finn pode atravessar\nobstáculos\ndifíceis\n",
		"+ Feito de\nsaliva flamejante.\n\n",
		"+ Os colecionáveis vêm\ndireto a Finn\n+ Movido à bateria\n",
		"+ Jake aparece mais\nvezes\n+ Feito com muito\namor",
		"+ Acertar um\nsoco é mais rápido!\n+ Pode servir em qualquer\npulso!",
		
		"+ Socos poderosos\nvão mais longe e\ncausam mais estragos!\n+ É tão radical.",
		"+ Feito de gema de ovo\ne baquetas.\n+ Vem em três\ndeliciosas fragrâncias.",
		"+ A barra de power-up\npreenche mais rápido.\n+ Moldado no nariz\nde um arqueólogo",
		"+ Conhece todos os\ndesejos do coração.\n+ É um pouco\ndemoníaco.",
		"+ Finn pode levar\noutro golpe!\n+ Feito também com\ncouro de árvore.",
		"+ Dá um reforço de\nvelocidade a Finn.\n+ Só é vendido em\nWizard City.",
		"+ Multiplica o\npoder do amortecimento!\n+ Também protege\ncontra arranhões.",
		"+ Oferece amortecimento\nno caso de impacto\n+ Bom e quentinho\n",
		"+ Os poderes dos amigos\nduram mais ou\nsão maiores!\n+ Você será um cara irado.",
		
		"+ Uma mágica\nincrível\nque permite às\npessoas conversarem.",
		"+ Feita do sangue\ndo demônio\nKee-Oth!\n+ Uma espada irada",
		"+ Feita de metais\nraros e fortes com\ndiamantes\n+ Um peixe de mentira",
		"+ Com base na imagem\nde dois grandes heróis\n+ Bem mais leve\ndo que parece",
		"+ Um órgão petrificado\nde uma era\nanterior à\nGuerra dos Cogumelos",
		"+ Gravado com\nrunas ancestrais\n+ Espada superirada\n",
		"+ Relíquia da família\nda Marceline\n+ Originalmente era\num machado",
		"+ Originalmente usado para\ncomer\n+ Feito por um gigante\npara tomar sopa grossa",
		"+ Feito de carvalho\nmágico e robusto e\naço encantado\n",
		"+ Tem mais de\n30 centímetros.\n\n"
	};
	
	/// <summary>
	/// Gallery tips, 81 entries, indexed like galleryShortNames. For example index 51 suggests
	/// eating it with ice cream and lines up with "Torta", and index 77 mentions the bass and lines
	/// up with the "Machado"/"Baixo" pair in galleryLongNames. Every tip contains exactly one \n
	/// and so renders as two lines; one-line tips such as index 78 "Ponta para fora.\n" end in a
	/// trailing \n. The blank lines group the entries 9, 9, 11, 22, 9, 17 and 4, unrelated to the
	/// grouping of the other gallery arrays.
	/// </summary>
	public static string[] galleryTips =
	{
		"Finn é mais poderoso quando não\nestá morrendo. Tente evitar isso.",
		"Sua habilidade muda em batalha\nou quando sua saúde está ruim!",
		"Não duvide em chamá-la quando\nquiser atear fogo em um monte de coisa!",
		"Ela é uma bela orquídea, você\nsó precisa conhecê-la melhor.",
		"Chame o James quando não\nestiver bem. Ele dará um jeito!",
		"Se estiver sem grana,\nGansinho Vizinho encherá seu bolso.",
		"Se Finn estiver encrencado, é melhor\nque Lady o ajude com seu poder de voo.",
		"Quanto mais preservar o traje, mais\nFinn poderá usá-lo!",
		"Parece que manipular o tempo\npode ser bastante útil.",
		
		"Finn pode golpear os frangos\ndo mago em vez de despistá-los.",
		"Se manter em movimento é\nsua melhor opção.",
		"Ela fica um pouco atordoada com\nraios. Mantenha-se em movimento!",
		"Tente pisoteá-lo enquanto ele\nse aproxima!",
		"Encontre tempo entre os ataques\npara acertar em cheio a cara dele!",
		"Fique longe dessa boca ou\npoderá virar o jantar da Besta",
		"Veja se consegue prever o\nataque observando os movimentos.",
		"Podem ser facilmente devolvidos a\nchefes que jogam as pobres criaturas.",
		"Apesar da aparência feroz, eles\nnão têm interesse em enfrentá-lo.",
		
		"Eles correm muito rápido, por isso\nos espere com um bom soco!",
		"Apenas um espectador inocente.\nNão precisa se preocupar com eles.",
		"Ele é bom de soco, então o espere\ncom um melhor!",
		"Os movimentos deles podem atirá-lo,\nentão mire o centro.",
		"Melhor desviar, mas se estiver preso\ndê uns bons socos nele!",
		"É possível ver os olhinhos deles\nespiando de dentro do baú.",
		"Não vai dar para dançar agora,\nmelhor preparar seus punhos!",
		"Fique de olho nas garras dele.\n",
		"Melhor sair da frente dele até\nse aproximar o suficiente para socá-lo.",
		"Fique de olho e dê um soco\nquando ela se aproximar!",
		"É possível socar a caveira quando\nvocê saltar sobre a gosma.",
		
		"Não se empolgue, é melhor\nsaltar e seguir em frente.",
		"As espadas são úteis em\nobjetos como esse.",
		"Finn pode pular, mas não tão alto...\n",
		"Se for preciso, Finn pode\ndar uma corrida.",
		"É preciso ir por cima ou\natravés.",
		"É delicado... Um golpe rápido\npode resolver!",
		"Você pode usar a porta, mas\ndetonar é melhor!",
		"Como uma rocha, mas complicado.\nVai detonar do mesmo jeito!",
		"Melhor não usar esse barco.\nHá furos demais.",
		"Você pode comer cru ou no vapor.\nComo preferir!",
		"Melhor evitar se não quiser\ngosma de monstro em você.",
		"Eles são rápidos! Cuidado quando\nestiver dentro de monstros",
		"Não golpeie se não quiser\nespinhos gigantes na mão.",
		"Salte o homem de sucata! A menos\nque o quebre... Pode dar certo",
		"Golpear esses pode causar\nproblemas. É melhor evitar.",
		"Não fique sob pilares instáveis!\nNão é seguro.",
		"Não há mais cérebros, tudo bem\nsocar esse!",
		"Você pode usar a porta ou\num machado. A decisão é sua.",
		"Fuja de quantos desses puder para\nganhar velocidade!",
		"Adicione mostarda com mel para\nfazer um tempero doce!",
		"Se você gosta de coisas saborosas,\nadicione açúcar mascavo!",
		"Passe a mão na barriga dele\npara ter sorte.",
		
		"Deve ficar bom com sorvete\nProvavelmente.",
		"Não são mágicos, mas o sabor de\ncereja é delicioso.",
		"Colete um monte para\ndesbloquear mais portais!",
		"Muito útil se você for do tipo\nque é derrubado à toa.",
		"Torne sua próxima missão de Resgate\numa moleza!",
		"Uma boa escolha para soluções\nrápidas ou poder de destruição.",
		"Você pode detonar coisas que não\npodia antes com uma bela pisoteada!",
		"Isso lhe dará uma chance extra na\npróxima vez que Finn for pego.",
		"Facilita quando você precisa\ncoletar!",
		
		"Está sozinho? Precisando de um\namigo? Arraste isso!",
		"Tune seu soco com isso\ne nunca mais erre um golpe!",
		"Socos tunados derrubarão\nchefes rapidinho!",
		"Provavelmente é uma má ideia se\nvocê tem medo de frangos.",
		"Parece que você ganha mais ouro\nquando balança essa joia.",
		"Uma escolha útil para um longo\ntrajeto!",
		"Você ganhará um coração extra\nquando pôr suas mãos nesses.",
		"Também se tornará invencível!\nQuebre um monte de coisas.",
		"Você vai conseguir alcançar\nos vilões rapidinho!",
		"Seus amigos ficarão felizes ao ver\nvocê quentinho naquele suéter.",
		"Seus amigos estão tentando\nimpressioná-lo!",
		"Pode ser legal para usar uma habilidade\nque você queira de um amigo.",
		"Se quebrar, você está perdido,\nentão tome cuidado",
		"Deve ficar no congelador quando\nnão estiver sendo usado.",
		"Cuidado para não derrubar no seu pé!\n",
		"Não desanime se não conseguir\nlogo de cara. É preciso muita prática",
		"Ótimo para usar à noite!\n",
		
		"Se Marceline flagrar você com o\nbaixo, você está perdido!",
		"Ponta para fora.\n",
		"Segure perto da cabeça se estiver\npesado para balançar.",
		"Daria uma boa bengala\nse Finn fosse bem velhinho."
	};
	
	/// <summary>
	/// Cutscene dialogue, 42 entries, shown in order as one conversation. The first line of each
	/// entry is the speaker label, "Finn:" or "Totem do Tempo:", except at indices 1, 3, 5 and 7,
	/// where the label is "???" until index 8 reveals the name. Lines carry on across entries:
	/// index 28 breaks off with "cami..." and index 29 is Finn cutting in, and indices 40 and 41
	/// finish one sentence, ending "...desse..." then "EMARANHADO.". Reordering, inserting or
	/// removing entries breaks these hand-offs. Short lines are padded with trailing \n.
	/// </summary>
	public static string[] cinematicText = 
	{
		"Finn:\nEi, o que está acontecendo aí?\nVamos ver!\n",
		"???\nNão, não, não! Seu bobão!!\n\n",
		"Finn:\nHã?\n\n",
		"???\nNãão! Viu o que você fez?!\n\n",
		"Finn:\nO quê? Quem é você?\n\n",
		"???\nVocê me acertou e me estilhaçou\ntodo!\n",
		"Finn:\nAh, eu só estava te socando, porque\nvocê é do mal. Qual é o problema?\n",
		"???\nSEU OTÁRIO!\nNão sou do mal! Sou o...\n",
		"Totem do Tempo:\nO Totem do Tempo!\n\n",
		
		"Finn:\n...Tem certeza? Você parece do mal.\n\n",
		"Totem do Tempo:\nMas não sou! Sou a materialização\ndos atos heroicos de Ooo. Se me destruir,\nacabará com todos eles!",
		"Totem do Tempo:\nA linha do tempo está toda maluca\nagora! Você precisa organizá-la, garoto humano.\n",
		"Totem do Tempo:\nJunte Fragmentos de Tempo para reconstruir a história. \nDepois encontre o que restou do meu\ncorpo estraçalhado e me conserte!",
		"Totem do Tempo:\nSe não, a vida que você conhece\nnunca terá existido e o caos reinará\nno mundo indefeso que você chama de lar!",
		"Finn:\nHmmm, ainda acho que você é do mal.\n\n",
		"Totem do Tempo:\nPosso ver o futuro! Você me disse\nque faria isso no futuro, então\nmãos à obra!",
		"Totem do Tempo:\nAcredite. O tempo e seus mistérios são\nincompreensíveis para os humanos.\nAgora VÁ!",
		"Finn:\nO tempo não é tão mal. Vou nessa.\nSe cuida, TT!\n",
		"Totem do Tempo:\nÓtimo! Bom trabalho! Já me sinto\nmais poderoso!\n",
		
		"Totem do Tempo:\nUhuu! Consegue sentir?!\nConsegue sentir, humano?!\n",
		"Finn:\nHmm, sinto uma coceira.\n\n",
		"Totem do Tempo:\nÉ, o tempo pode dar coceira às vezes.\n\n",
		"Totem do Tempo:\nAGORA VÁ! Vá encontrar o resto de mim\nantes que seja tarde!\n",
		"Totem do Tempo:\nExcelente! Já me sinto como antigamente\nde novo!\n",
		"Totem do Tempo:\nE LOGO TEREI PODER SUFICIENTE\nPARA...\n",
		"Totem do Tempo:\nEu, eu... SIM, ótimo! Muito bom!\n\n",
		"Finn:\nAs coisas estão ficando estranhas, cara.\nEstamos mesmo arrumando a linha do tempo?\n",
		"Totem do Tempo:\nSim, está funcionando!\n\n",
		"Totem do Tempo:\nExcelente, EXCELENTE!\nFinalmente recuperei minha antiga forma!\nAgora posso seguir meu cami...",
		
		"Finn:\nO mundo ainda parece estar confuso\nNão acho que tenha dado certo.\n",
		"Totem do Tempo:\nNão, está ótimo.\n\n",
		"Finn:\nBem...\n\n",
		"Totem do Tempo:\nAcredite. Está tudo certo!\nBem, acho que há alguns pontos aqui\ne ali que precisam de conserto, mas...",
		"Totem do Tempo:\nSim, parece que deu tudo certo\nno fim das contas.\n",
		"Totem do Tempo:\nHehe! Nada mal...\n\n",
		"Finn:\nCara, não preciso entender muito de tempo\ne espaço para ver que nada mudou!\n",
		"Totem do Tempo:\nEstá bem, está bem! Juntar minhas peças\nnão resolveu nada. Não entendi\no que aconteceu...",
		"Totem do Tempo:\nÉ que me sentia tão estranho em pedaços!\n\n",
		"Finn:\nEntão, prepare-se para experimentar o mesmo sentimento\nde novo, seu mentiroso!\n",
		
		"Totem do Tempo:\nESPERE, HUMANO!\nAntes que você faça algo estúpido!\n",
		"Totem do Tempo:\nAgora que estou inteiraço de novo, me leve\ncom você! Talvez juntos tiraremos\no mundo desse...",
		"Totem do Tempo:\nEMARANHADO.\n\n"
	};	
	
	
	/// <summary>
	/// Quest type labels, 6 entries. Index 0, "MISSÃO:", ends with a colon and reads as a heading,
	/// while indices 1 to 5 are verbs ending in "!". miscMenu holds its own "MISSÃO" at index 28,
	/// without the colon, as a separate string.
	/// </summary>
	public static string[] questTypes =
	{
		"MISSÃO:",
		"COLETAR!",
		"PERSEGUIR!",
		"CUMPRIR!",
		"RESGATAR!",
		"CONFRONTO!"
	};
	
	/// <summary>
	/// Credits text, 55 entries, of which 16 are non-empty: role titles at fixed positions such as
	/// 2, 5, 8, 14 and 17, and a trademark notice at index 54. The remaining slots are string.Empty
	/// and keep each title at its index, with gaps of mostly two empty entries that vary in places,
	/// such as the three empties between index 28 and 32. Inserting or removing any entry shifts
	/// every later title.
	/// </summary>
	public static string[] credits =
	{
		string.Empty,
		string.Empty,
		"Ditador criativo",
		string.Empty,
		string.Empty,
		"Bom desenhista",
		string.Empty,
		string.Empty,
		"Diretor musical",
		
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		"Produtor de grandes momentos",
		string.Empty,
		string.Empty,
		"Roteirista bacana",
		string.Empty,
		string.Empty,
		"Lindas vozes",
		
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		"Mestre de obras de testes",
		string.Empty,
		string.Empty,
		"Testadores Gama",
		string.Empty,
		string.Empty,
		string.Empty,
		
		"Colega de produção",
		string.Empty,
		string.Empty,
		string.Empty,
		"Tradutor",
		string.Empty,
		string.Empty,
		"Outro produtor",
		string.Empty,
		string.Empty,
		
		"Guru de parceria",
		string.Empty,
		string.Empty,
		"Assistente de estratégia de nível 12",
		string.Empty,
		string.Empty,
		"Diretor-presidente de jogos",
		string.Empty,
		string.Empty,
		"Vice-presidente",
		string.Empty,
		
		string.Empty,
		"TIME TANGLE e todos os personagens e elementos relacionados são marcas comerciais da © Estúdio Exemplar"
	};
	
	/// <summary>
	/// General menu and HUD labels, 81 entries, read by index, so adding an entry anywhere but the
	/// end shifts every later label. Some phrases are split across two indices: "CONTINUAR" and
	/// "jogando" at 20 and 21, "PARAR" and "de jogar" at 23 and 24, and "MISSÃO" and "COMPLETA" at
	/// 28 and 29, which straddle a blank-line group. Some texts appear twice at different indices,
	/// "Continuar" at 19 and 58 and "Sair" at 22 and 57, so the index and not the text says which
	/// label is meant. Index 9 and 10 name the tilt and touch control modes, and 70 and 71 repeat
	/// the generalMenu headings.
	/// </summary>
	public static string[] miscMenu =
	{
		"Começar missão!",
		"Livro",
		"Opções",
		"Créditos",
		"MAIS",
		"Galeria",
		"Conquistas",
		"Placares",
		"Outros",
		
		"CONTROLES: INCLINAÇÃO",
		"CONTROLES: TOQUE",
		"VOZES: ATIVADAS",
		"VOZES: DESATIVADAS",
		"Idioma",
		"CLASSIFICAÇÃO",
		"POLÍTICA DE PRIVACIDADE",
		"TERMOS DE USO",
		"CONCLUÍDO!",
		"Pausado!",
		
		"Continuar",
		"CONTINUAR",
		"jogando",
		"Sair",
		"PARAR",
		"de jogar",
		"Salvar",
		"Salvar e Sair ",
		"Sair sem Salvar",
		"MISSÃO",
		
		"COMPLETA",
		"ACELERAR",
		"Total:",
		"PONTUAÇÃO MAIS ALTA",
		"NOVA MELHOR PONTUAÇÃO!",
		"Resultados",
		"VITÓRIA!",
		"DERROTA!",
		"Selecione um Power-up!",
		"Passos",
		
		"Missões",
		"Cumpridas",
		"COMPLETO",
		"Estatísticas",
		"Missões concluídas:",
		"Passos dados:",
		"Itens esmurrados:",
		"Tempo de jogo:",
		"CUTSCENES",
		"DICAS",
		
		"Sim",
		"Não",
		"Já!",
		"Voltar",
		"Ok",
		"Jogar de novo",
		"Praticar",
		"Mapa",
		"Sair",
		"Continuar",
		
		"Toque-me!",
		
		"Sem danos",
		"Melhor tempo",
		"Tempo a superar",
		"Amigos",
		"Vilões",
		"Malvados",
		"Ambiental",
		"Itens",
		"Equipamentos",
		"Armas",
		
		"CURIOSIDADES",
		"DICA PRO:",
		"Nada mal",
		"Tempo de coceira",
		"Funciona com certeza",
		"Detonado",
		"Deseja realmente sair do jogo?",
		"Novo item\nna Galeria!\n",
		"Legal!",
		"Errou!",
		"Carregando"
	};
}
