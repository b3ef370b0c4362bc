using UnityEngine;


/// <summary>
/// Static holder for the Spanish text tables. Every member is a public, mutable string array, and
/// callers pick entries by position. Any reorder, insert or removal shifts the meaning of every
/// later index. The trailing comment on each entry names the slot it fills, so keep those comments
/// aligned when editing.
/// </summary>
public class StringsSP {
	
	/// <summary>
	/// Indexed by power-up id, one description per power-up. The trailing comments give the slot;
	/// "hp add" and "more jake" each appear twice, so duplicate text is expected. Each description
	/// is two lines split by "\n". The header comment asks for extra space at the top and a line
	/// break, so keep that two-line shape when translating. The list has 29 entries, the same count
	/// as powerupName. The two arrays are parallel, and a gap in one would pair a name with another
	/// power-up's description.
	/// </summary>
	public static string[] powerupDescriptions = { // espacio extra superior, salto de línea
		"Toca un poder para ver\nsu descripción.", 	// ptap	
		"¡Pisa fuerte y rápido para romper\ncualquier cosa!", 	// stomper	
		"¡Da un golpe poderoso\nmás rápido!", 	// p power
		"¡Completa tu medidor de tesoros\nmás rápido!", 	// treasure mult
		"¡Los golpes cargados\nson más poderosos!", // charge damage
		"¡Te evita el trabajo de atraer\nel botín!", 	// loot vacuum
		"¡Recupera tu salud\nluego de una misión!", 	// hp recovery
		"¡Agrega un corazón\na tu salud!", 	// hp add
		"¡Agrega un corazón\na tu salud!", 	// hp add
		"¡Cojines de impulso para ir\nmás lejos y más rápido!", 	// boost strength	
		"Todos los monstruos se transforman\nen pollos durante una misión.", 	// pollo spray
		"¡Los ataques de amigos son\nmás poderosos!", 	// friend buff
		"¡Ve a tu próximo destino\ninstantáneamente!", 	// teleport
		"Facilita la pelea con\nel próximo enemigo.", 	// boss
		"¡Recupera toda la salud!\n", 	// full heal
		"¡Golpes completamente cargados\ndurante una misión!", 	// heavy rage
		"¡El escudo de Flambo te protege\ndel próximo golpe!", 	// fire shield
		"¡Recibes un amigo\nal azar!", 	// rnd friend
		"¡Jake aparece más\na menudo!", 	// more jake
		"¡Obtén el doble de esquirlas\nen la próxima misión!", 	// frag mult
		"¡Desbloquea una página de\nla galería!", // unlock gallery page
		"¡El próximo tesoro te dará\nlos tres poderes!", 	// full poder
		"Recibes un arma\nal azar.", 	// lucky sword
		"¡Pisar fuerte y rápido puede\ngenerar un terremoto!", 	// shatter
		"¡Atrae objetos de colección!\n", 	// collectables
		"No arrojes tu arma\nal recibir daños.", 	// hard to throw
		"¡Jake aparece más\na menudo!", 	// more jake
		"Aparecerán más monstruos\npara la golpiza.", 	// spawn monster
		"¡Agrega un corazón\na tu salud!", 	// life add
		
	};
	/// <summary>
	/// Parallel to powerupDescriptions: entry i names the power-up that description i explains, and
	/// both lists have 29 entries. Names are split into two short lines. One-word names keep a
	/// trailing "\n" so every name takes two lines, which fits the header note about four extra
	/// bottom spaces. Abbreviations such as "d/" and "Empalm." keep long names inside that two-line
	/// box.
	/// </summary>
	public static string[] powerupName = {  // 4 espacios extra inferiores
		"N/A\n", // ptap
		"Botitas\ncon púas", // stomper
		"Brazalete\nde poder", // p power
		"Nariz\ndorada", // treasure mult
		"Guante\nmáximo", // charge damage
		"Aspiradora\nde tesoros", // loot vacuum
		"Ojo\nDemoníaco", // hp recovery
		"Hombreras\n", // hp add
		"Suéter\nrosado", // hp add
		"Varita\nde velocidad", // boost strength
		"Aerosol\nde pollos", // pollo spray
		"Gafas de\nChico Genial", // friend buff
		"Jugo\nde impulso", // teleport
		"Polvo\npara tontos", // boss
		"Palabras\nagradables", // full heal
		"Jugo\nde poder", // heavy rage
		"Escudo\nde flama", // fire shield
		"Teléfono\n", // rnd friend
		"Brazalete\nd/ amistad", // more jake
		"Empalm. d/\nesquir. d/tiempo", // frag mult
		"Página de\nla Galería", // unlock gallery page
		"Bolsa\ninmensa", // full poder
		"Cabeza\nde arma", // lucky sword
		"Botitas\nde metal", // shatter
		"Electricidad\nestática", // collectables
		"Super\npegamento", // hard to throw
		"Lazos\nirrompibles", // more jake
		"Queso\noloroso", // spawn monster
		"Coderas\n", // life add
	};	

	/// <summary>
	/// Tutorial prompts indexed 0 to 9 as numbered in the trailing comments (tiltStart,
	/// fingerSwipeStart and so on). Tilt and finger variants sit side by side, e.g. 1 for tilt and
	/// 2 for arrow buttons, 3 for screen-side jump and 4 for the jump button. A caller choosing by
	/// control scheme depends on those neighbouring slots. Most entries are padded to four lines
	/// with trailing "\n", so the text box keeps one height.
	/// </summary>
	public static string[] tutorialText = { // espacio extra superior
		"¡A trabajar, amiguito!\nEs hora de nuestra rutina\nde entrenamiento matinal.\n¡Vamos a aflojarnos!", 	// 0: tiltStart
		"¡Esfuérzate! No dejes\nque las cosas te golpeen.\nInclina tu dispositivo a un lado\ny al otro para esquivar objetos.", 	// 1: tiltGood
		"¡Esfuérzate! No dejes\nque las cosas te golpeen.\nUsa los botones de flechas\npara esquivar objetos.", 	// 2: fingerSwipeStart
		"¡Salta las barricadas!\nToca a la izquierda de la\npantalla para que tus zapatos\nsean aéreos.", 	// 3: jumpStart
		"¡Salta las barricadas!\nToca el botón de saltar para\nque tus zapatos sean aéreos.\n", 	// 4: fingerJumpStart
		"¡Golpea objetos!\n¡Toca el lado derecho\nde la pantalla para lanzar\nun puño volador!", 	// 5: knockStart
		"¡Golpea objetos!\n¡Toca el botón de golpear para\nlanzar un puño volador!\n", 	// 6: fingerKnockStart
		"Ya deja de alardear.\nParece que estás\nlisto para recibirme.\n", 	// 7: waitForitStart
		"¡Basta! Deja de entrenar.\nEsa cosa de ahí adelante\nparece malvada. ¡Mejor romperla!\n", 	// 8: comeOnStart
		"¡Es tu oportunidad, amigo!\n¡Toca y sostén tu golpe\npara cargar un súper\ngolpe!", 	// 9: comeOnDone
	};
	
	/// <summary>
	/// Short reminder versions of the tutorial prompts. There are 9 entries against 10 in
	/// tutorialText, and the order shown in the comments differs, with comeonDone before comeon.
	/// The two arrays are not index-parallel, so index this one by its own comment labels. Each
	/// entry is padded to three lines, with "\n\n" on the one-line "¡Destrúyela!", to match the
	/// five extra bottom spaces noted.
	/// </summary>
	public static string[] shortTutorialText = { // 5 espacios extra inferiores
		"¡Inclínate\npara esquivar \nobjetos!",	// tilt goog
		"¡Presiona las\nflechas para\nesquivar objetos!", 	// fin swipe
		"¡Toca a la\nizquierda para\nsaltar sobre objetos!", 	// jump
		"¡Toca el botón\nde saltar\npara saltar!", 	// fin jump
		"¡Toca el lado\nderecho para\ngolpear!", 	// knock
		"¡Toca el\nbotón de golpear!\n", 	// fin knock
		"¡Toca mi\ncara, amigo!\n", 	// wait for it
		"¡Destrúyela!\n\n", 	// comeonDone
		"¡Toca y sostén\nel golpe\npara recargarlo!", 	// comeon
	};
	
	
	
	/// <summary>
	/// Hints shown at random, 24 entries. Each is padded with trailing "\n" to four lines, so the
	/// hint box height stays the same whatever text is chosen. The last entry has no label comment.
	/// randomHintShort must keep the same count and order, because entry i there is the short title
	/// of entry i here.
	/// </summary>
	public static string[] randomHints = { // espacio extra superior
		"¡Oye, Finn! Esta pista\nes bastante útil, ¿no?\n\n", 	// hintImportant0
		"¡Recuerda! ¡No juegues\nmás de 24 horas al día!\n¡No es saludable!\n", 	// hintImportant1
		"¡Mantén presionado el botón\npara un golpe poderoso!\n¡Golpes poderosos para ellos!\n", 	// hintImportant2
		"¿Sabes qué es mejor\nque este juego?\nA mí tampoco\nse me ocurrió nada.", 	// hintUseless0
		"¿Cuál es tu ataque\nespecial favorito?\n¡El mío es un emparedado!\n", 	// hintUseless1
		"¡Cielos! Tenía una pista\nmuy buena para ti,\n¡pero la olvidé!\n", 	// hintUseless2
		"Prueba distintos poderes\na ver cuál te gusta más.\n¡Ojalá pudiera equipar\nun emparedado!", 	// 3hintUpgrade
		"¡Golpea a los enemigos\ny mantente a salvo!\n\n", 	// hintFightTips0
		"¡Es difícil dar pistas\ntodo el tiempo!\n¿Por qué no me das\npistas a MÍ?", 	// hintFightTips1
		"Párate de cabeza y juega.\n¡Tal vez así suceda\nalgo especial!\nO tal vez no...", 	// hintFightMix0
		"Algunos enemigos\nte arrojan pollos.\nArrójales bocados de pollo.\n¡Ahora a aplastarlos!", 	// hintFightMix1
		"¡Si tienes sed, bebe\nun poco de agua fresca!\nEs buena para los huesos.\n", 	// hintFightAfril0
		"En el aire, presiona saltar\npara pisar fuerte y rápido.\n\n", 	// hintFightAfril2
		"¡Fíjate en la Galería\npara ver lo último en objetos,\nequipo y armas!\n", 	// hintMenuTips1
		"Usa mi ataque especial\ncuando te quede\nun solo corazón,\n¡y haré algo único!", 	// hintAnttyWarning1
		"¡Recuerda leer mis pistas!\n¡Esa sí que es\nuna buena pista!\n", 	// hintMenuTips2
		"¡Parece que está lleno\nde tesoros! ¡Golpéalos\npara llevarte ese botín!\n", 	// hintBodgeTip1
		"¡Completa tu medidor de tesoros\npara obtener un poder\nal completar la misión!\n", 	// hintBodgeTip2
		"Si te resulta muy difícil\nir de un lugar a otro,\n¡puedes practicar un poco!\n", 	// hintWatchCollectables0
		"Sé que a veces parece\nque el mundo está contra ti...\nPorque básicamente\n¡es así!", 	// hintWatchCollectables1
		"¿Cuál es tu objeto\nde colección favorito?\n¡El mío es un emparedado!\n", 	// hintWatchCollectables2
		"Mientras más te esfuerces,\n¡más recompensas recibirás!\n\n", 	// hintImprMultMania20
		"Cuando te derrotan, pierdes\ntodo el equipo bueno.\nRecuerda atesorar\ncada momento.", 	// hintHotHitty2
		"¡Todo enemigo tiene\nun punto débil!\nCon práctica, ¡esa debilidad\npuedes ser tú!"
	};
	/// <summary>
	/// Short titles parallel to randomHints, 24 entries, same order. The last two both carry the
	/// comment hintHotHitty2, but by position the last one, "Debilidad", pairs with the unlabelled
	/// weak-spot hint. Go by position, not by the comment.
	/// </summary>
	public static string[] randomHintShort = {
		"Útil", // hintImportant0
		"24 horas", // hintImportant1
		"Golpe de poder", // hintImportant2
		"Mejor que", // hintUseless0
		"Mejor ataque", // hintUseless1
		"Buena pista", // hintUseless2
		"Poderes", // 3hintUpgrade
		"No morir", // hintFightTips0
		"Avisarme", // hintFightTips1
		"Al revés", // hintFightMix0
		"Pollos", // hintFightMix1
		"Agua fría", // hintFightAfril0
		"Aplastar", // hintFightAfril2
		"Galería", // hintMenuTips1
		"Un corazón", // hintAnttyWarning1
		"Leer pistas", // hintMenuTips2
		"Lleno de tesoros",	// hintBodgeTip1
		"Llenar medidor",	// hintBodgeTip2
		"¡Practica!",	// hintWatchCollectables0
		"En todo el mundo",	// hintWatchCollectables1
		"Coleccionables",	// hintWatchCollectables2
		"Intentar con más fuerza",	// hintImprMultMania20
		"Equipo perdido",	// hintHotHitty2
		"Debilidad"	// hintHotHitty2
	};
	
	/// <summary>
	/// Situational hints, 22 entries. Slots 0 to 7 are the labelled hintFight1 to hintFight8. Slots
	/// 8 to 15 hold "-" as placeholders that keep the later entries at indexes 16 to 21. Removing a
	/// placeholder would shift those post-fight lines onto the wrong index. Text is padded to four
	/// lines like randomHints.
	/// </summary>
	public static string[] contexualHints = {
		"Si tienes un arma,\n¡puedes atravesar\ncualquier cosa!\n", // hintFight1
		"¡Oye, amigo! ¡No puedes andar\ngolpeando cactus!\n\n", // hintFight2
		"¡No te olvides de usarme\ncomo ataque especial!\n¡Te ayudaré! ¡Lo prometo!\n", // hintFight3
		"¡Debes mejorar ese golpe\nsi quieres derrotar a todos\ntus enemigos!\n", // hintFight4
		"¡Ese enemigo es bastante rudo!\nPara retarlo ahora mismo,\ntoca el botón\nde práctica.", // hintFight5
		"¡Ánimo, amigo!\nTe irá mejor\nla próxima vez.\n", // hintFight6
		"¡Eres muy bueno\nen este juego, amigo!\n¿Estás haciendo trampa?\n", // hintFight7
		"Deberías esquivar todo\nsi llevas a un amigo a cuestas.\nSi tienes algo en la mano,\nes difícil dar golpes.", // hintFight8
		"-",
		"-",
		"-",
		"-",
		"-",
		"-",
		"-",
		"-",
		"¡Eso fue difícil!\nAsí se hace, amigo.\n\n",
		"¡Hiciste bastante daño\nen esa pelea!\nNo se te movió\nni un pelo.",
		"Eso lo sentirás en la mañana...\nSi es que existe la mañana aquí.\nNo sé cómo funciona\neste vórtice del tiempo.",
		"¡Bien! ¡Esos movimientos\nfueron geniales!\n¿Estuviste entrenando\nsin mí?",
		"A ese enemigo le mostraste\nquién manda.\n\n",
		"¡A ese tipo le diste\nduro!\n\n",
		
	};
	
	
	/// <summary>
	/// Short titles parallel to contexualHints, also 22 entries. Keep the "-" placeholders at 8 to
	/// 15 so the titles at 16 to 21 stay matched to their hints.
	/// </summary>
	public static string[] contextualHintShort = {
		"Atravesar",
		"Cactus",
		"Ataque de un amigo",
		"Mejorar",
		"Botón de práctica",
		"Ánimo",
		"Trampa",
		"Evitar cosas",
		"-",
		"-",
		"-",
		"-",
		"-",
		"-",
		"-",
		"-",
		"Dura",
		"Daño de batalla",
		"Dolor matutino",
		"Movimientos geniales",
		"Jefe",
		"Se sintió"
	};
	
	
	
	
	// textos varios
	public static string[] mapMenu =			{  // NO TENEMOS ESPACIO EXTRA
								"Portal", 
								"Normal", 
								"Difícil", 
								"Alocado", 
								"Revoltijo", 
								"Bonus", 
								"Introducción",
								"¡Misiones!", 
								"Obsequios", 
								"Mejor", 
								"Puntuación", 
								"Enemigo" // (enemies)
							};
	/// <summary>
	/// Portal and map descriptions. Each is padded to four lines with trailing "\n", as the header
	/// asks for four extra top spaces. Lines are kept short because the box is narrow. Keep the
	/// four-line shape when editing so layout does not shift between portals.
	/// </summary>
	public static string[] mapDescriptions =  {  // 4 espacios extra superiores
								"Repetir introducción\ncomo si fuera\nayer.\n",
								"Probablemente haya\nmuchas cosas\npeligrosas y fantásticas \na través de este portal.",
								"¿Conoces\na este zopenco?\nPresiento que aquí\npasó algo.", // coldstate
								"¡Nuevas áreas! ¡Nuevos\npeligros! Da un\npoco de miedo\nen realidad.", 
								"Esperemos que este\nGuardián Gumball\nentienda nuestras\nnobles acciones.",
								"¡Este portal\nno huele bien,\namigo! Avísame\ncuando acabe.", // en stink quit
								"Percibo una fuerza\nmuy peluda del otro\nlado de este\nportal...", 
								"Adoro el aroma a\ncaramelo por la\nmañana.\n",
								"Esta bestia\nno parece\nmuy normal.\n", // en this thing
								"Ponte tus botitas,\nJake. ¡Esto se\npondrá feo!\n", 
								"Parece que\nnuestro amigo\naprendió algunos\ntrucos nuevos.",
								"¡Puaj! Esto no\nme gusta nada.\n¡Qué asco!\n", 
								"¡Este guardián\nno parece\nfeliz de vernos,\namigo!", // en mean
								"Este me está\nponiendo nervioso\ny me asusta.\n", 
								"Este Guardián\nGumball está emitiendo\nalgunas ondas\nalocadas.", // en crazy
								"Todo es raro\nen estos portales,\npero este en particular\n¡es espeluznante!", 
								"¡Voy a aplastar a\nesa bestia! ¡Al estilo\nbaile de fiesta!\n",
								"Hmm... Este\nno está tan mal.\nParece agradable...\nUN MOMENTO.", // en deject
								"¡Tengo la sensación\nde que alguien\nquiere cubrirnos\nde barro verde!",
								"¡Hora de poner a prueba\ntodos mis conocimientos\nde guerra!\n", 
								"¡Resistiré más que\nun buen golpe\npara sobrevivir\nen este infierno!", 
								"¡Cuidado, Finn!\nTodo lo que entró\npor ese portal\nsalió arruinado."
						};
	/// <summary>
	/// Portal dialogue by index, one entry per entry of StringsEN.mapDialog. The header allows about
	/// 48 characters per portal line and three extra bottom lines, so entries are padded with "\n"
	/// to four lines.
	/// </summary>
	public static string[] mapDialog =   {  // 48 caracteres para los portales, 3 espacios extra inferiores
								"¿Qué hiciste, amigo?\n\n\n",
								"¿Qué? ¡Di un golpe\ntal como pediste!\n\n", 
								"Bueno, eso nos absorbió\na través de un enorme portal\nde mal agüero.\n",
								"¡Un momento, amigo! ¿Pero qué\nes eso?\n\n", 
								"No lo sé... trata de tocarlo...\n\n\n", 
								"Hmm. Esas cosas moradas\nparecen bastante importantes. Vamos\na buscar más, supongo.\n",
								"Este lugar me da\nescalofríos. Mejor\nvamos a inspeccionar.\n", 
								"­", // loot fSize
								"¡Puedo sentir que la esponja\nde tiempo se expande! Sin\nduda esto traerá nuevos\npeligros.", 
								"¿Qué es esto? ¿Un flujo paralelo\nde tiempo en el que las cosas\nson un poco más difíciles?\n¡Excelente!", 
								"Una buena decisión,\n¡si quieres morir\nun poco antes!\n", // going for hard
								"Sí, no tengo problema.\n\n\n",
								"¡No le temo a nada!\n\n\n", // going for madcap
								"",
								"",
								"", // hard not affordable
								"Has desenredado\nel segundo flujo de tiempo.\nPero espera...\n",
								"¡Ah, ja! ¡Parece que\nel flujo temporal número tres\npor fin ha emergido!\n", 
								"Tienes que estar completamente\nloco para enfrentarte...\n\n", // going for pie attack
								"¡Si buscas a un loco,\nFinn es la persona indicada\npara hacer el trabajo!\n",
								"No soy más que un loco...\nEn nombre de la justicia.\n\n",
						};

	// DIRECTAMENTE LA INFORMACIÓN HARDCODEADA
	public static string[] generalMenu =		{	// espacio superior e inferior
							"DATOS DIVERTIDOS",
							"CONSEJO:"
						};
	
	/// <summary>
	/// Short gallery names, one per gallery item in gallery order; the comment marks a renamed
	/// banana entry. Trailing spaces in "Ganso  " and "Arcoiris  " are part of the stored strings.
	/// Abbreviations such as "Esq." and "Braz. del p." keep labels short.
	/// </summary>
	public static string[] galleryShortNames= {"Finn","Jake","PF","PG","J Baxter","Ganso  ","Arcoiris  ","Traje de Jake","Tótem","Hechic. del B.","Limonagrio","Maja",
											"Cuervonejo","Guardián","Bestia","Esq. Grande","Pollo","Oso","Banana", // banana split change	
											"Corazón","Mancha","Ojo Malvado","Gelatina","Imitador","Oso f.","Cangrejo","Cabra","Murciélago","Esq. Viscoso",
											"Tronco","Roca","Árbol","Bastón","Pared de c.","Taza de té","Pared del c.","Ruinas","Bote","Brócoli","Géiser","Peña",
											"Cactus","Chatarra","Rocas cal.","Mausoleo","Esqueletos","Pared de la t.","Impulso","Emparedado","Tocino","Gunter",
											"Pastel","Poción","Esquirlas","Palabras","Polvo","Poder","Púas","Escudo","Aspiradora","Braz. de la a.","Braz. del p.",
											"Guante máx","Aerosol","Nariz","Ojo Demon.","Hombreras","Impulso","Velocidad","Suéter","Gafas","Teléfono","Espada d.",
											"Pez espada","Martillo","Sintet.","Brillo","Hacha","Cuch.-ten.","Garrote","Pie"};
	/// <summary>
	/// Long gallery names stored as two strings per item, a first line and a second line. Item i
	/// uses entries 2*i and 2*i+1; for example Finn is "Finn","el humano" at 0 and 1. Empty strings
	/// fill the second line of one-part names. Never drop one, or every later pair shifts by one
	/// and splits names across items. The order follows galleryShortNames, though the two lists do
	/// not match entry for entry.
	/// </summary>
	public static string[] galleryLongNames = {
											"Finn","el humano","Jake","el perro","Princesa","Flama","Princesa","Grumosa","James","Baxter","Ganso","manso","Arcoiris","","Traje",
											"de Jake","Tótem","del Tiempo","Hechicero","del Bosque","Conde","de Limonagrio","Maja","","Cuervonejo","","Guardián","de Gumball",
											"La Bestia","","Esqueleto","Viscoso Gigante","Pollo","","Oso","","Guardias","Banana","Corazón","de Caramelo","Mancha","","Ojo","Malvado",
											"Cubo","de Gelatina","Monstruo","Imitador","Oso","fiestero","Cangrejo","","Cabra","","Murciélago","","Esqueleto","Viscoso","Tronco","",
											"Roca","","Árbol","","Bastón","de Caramelo","Pared","de Caramelo","Taza de té","","Pared","del calabozo","Ruinas","del calabozo","Bote","",
											"Brócoli","","Géiser","","Peña","de lava","Cactus","","Chatarra","de la ciénaga","Rocas","de vapor","Mausoleo","","Pila","de esqueletos","Pared",
											"de la tumba","Cojín","de impulso","Emparedado","","Tocino","","Gunter","","Pastel","real","Poción","","Esquirlas de ","tiempo","Palabras","agradables",
											"Polvo","para tontos","Jugo","de poder","Botitas","con púas","Escudo","de flama","Aspiradora","de tesoros","Brazalete","de la amistad","Brazalete","del poder",
											"Guante","máximo","Aerosol","de pollos","Nariz","dorada","Ojo","Demoníaco","Hombreras","","Jugo","de impulso","Varita","de velocidad","Suéter","rosado",
											"Gafas de","Chico Genial","Teléfono","","Espada","demoníaca","Espada","pez espada","Martillo","gigante","Sintetizador","de la esperanza","Espada",
											"brillante","Bajo","hacha","Cuchara-tenedor","de aluminio","Garrote","de aporreo","Vara","de patadas"								
						};
	/// <summary>
	/// Gallery descriptions in gallery order, one per item; the trailing comments give the subject.
	/// Each is padded with "\n" to a fixed height, as the header says: top space, line break,
	/// padding. galleryFacts and galleryTips follow the same order, so an insert here must be
	/// mirrored there.
	/// </summary>
	public static string[] galleryDescriptions = { // espacio superior, salto de línea, relleno
											"No es más que un\naventurero charlatán\ny apuesto con un\ncorazón de oro.\n", // finn desc
											"El mejor amigo de Finn.\nSiempre quiere aventuras\n... a menos que esté cansado...\no hambriento...\n", // jake desc
											"Esta doncella animada\nes princesa y gobernante del\nReino de Fuego.\n\n", // peppermint desc
											"La adorable dama de\ndeliciosos grumos y una\nactitud atrevida.\n\n", // princess bublegum desc
											"Cuando alguien en\nOoo se siente triste,\n¡él viene con su pelota\nde playa y su actitud\npara alegrarlos!", // james desc
											"¡Casi siempre tiene\ntodo lo que pensaste\nque podrías necesitar!\n\n", // ganso desc
											"El hermoso corcel\narcoiris de Dulce Princesa\ny la cariñosa esposa\nde Jake.\n", // arcoiris desc
											"Jake se transforma en una\narmadura para cubrir a\nFinn en un capullo\namigo y protector.\n", // jake suit desc
											"Una reliquia antigua de\nmuchas vidas pasadas. Es\ndifícil decir lo que esos\nojos pueden haber\npresenciado.", // waferberus desc
											"Un hechicero de lealtades\ncuestionables.\n\n\n", // wizard desc
											"Despiadado y en general\ndesagradable. Impresentable.\n\n\n", // lord desc
											"Ella es una bruja del cielo\nmalvada, acompañada\npor su propio\nCuervonejo.\n", // ravans desc
											"El compañero leal de Maja.\n\n\n\n", // raven desc
											"¡Los guardianes del Dulce\nReino y su majestad,\nla Dulce\nPrincesa!\n", // candygurade desc
											"Un poderoso monstruo\noriundo de la Ciénaga\nde Vapor y temido por\ntodos los que en ella habitan.\n", // the beast
											"Esta gran madre arma\nsu hogar en lo profundo\nde la Cripta de los Huesos.\n\n", // bone growth
											"Esta pepita podría\nser tu peor enemigo o\ntu mejor arma.\n\n", // gumbigones desc
											"Es un osito de peluche\ngrande y suave en el lugar\nequivocado y, casi siempre,\nel momento equivocado.\n", // gumball bear
											"¡Los guardianes del castillo\nbañados en chocolate\ny cubiertos en azúcar\nmás leales de Dulce\nPrincesa!", // bearrel desc
											"Los habitantes dulces,\ntímidos y crocantes,\ncada uno con su propio\nadorable sentimiento.\n", // candy grame desc
											"¡Este guardaespaldas\nde jengibre es una\ngalleta dura!\n\n", // ninja lord desc
											"¡Cuidado! Estos espeluznantes\nglobos oculares nunca perdieron\nun concurso de miradas.\n\n", // ifurine desc
											"¡Son extrañas! Cuidado\ncon estas masas pegajosas.\n\n\n", // gel beats desc
											"No es el típico cofre\ndel tesoro. ¡Este\nmonstruo va a fastidiarte\ncomo nadie!\n", // munchies desc
											"¡Cuando paran los tambores,\nestos ositos\nno se detienen más!\n\n", // drum bear desc
											"Un cangrejo bestia gigante\nde la Ciénaga de Vapor.\n\n\n", // vapor combat desc
											"Este pequeño vaquero\nestá lleno de energía...\nEnergía destructiva\ny caótica.\n", // mode desc
											"No dejes que sus caritas\nadorables te engañen.\nEstos tipos solo\ntraen problemas.\n", // canni bear desc
											"¡Escupen barro\ny causan problemas!\nPueden ser muy molestos\na menos que corras\nrápido.", // itty desc
											"Un gran trozo de madera.\nPodría servir como\nbuena leña...\n¡O como saco de boxeo!\n", // log 
											"¡Tardó millones de años\nen formarse y solo\nsegundos en destrozarse!\n\n", // stone 
											"¡Ese es un roble poderoso!\nY termina convertido\nen astillas.\n\n", // tree 
											"¡Diez pies de peligro\nmentolado!\n\n\n", // staff 
											"Una pared deliciosamente firme\nhecha de galletas\nintegrales, gominolas y\nglaseado real.\n", // candy wall
											"Una enorme taza de té\nque espera un poco\nde manzanilla caliente.\n\n", // tea cup
											"¿Paredes del calabozo en tu\ncamino? ¡Recarga y\nderríbalas!\n\n", // dungeon wall
											"Remanentes de un tiempo\nmuy pasado y estructuras\nya olvidadas.\n\n", // dungeon ruin
											"Este bote no sirve...\ntiene un enorme agujero.\n¿Qué clase de bote tiene\nagujeros?\n", // castle boat
											"Un vegetal tan grande\nque bien podría ser\nun árbol.\n\n", // seed pod
											"Un orificio que escupe lava.\nEs desagradable.\n\n\n", // lava nipple
											"¡Las peñas la han\npasado demasiado bien demasiado\ntiempo! ¡Hay que mostrarles\nquién manda!\n", // lava rock desc
											"Estos tipos tienen espinas\nenormes y extrañas\nencima.\n\n", // cactus desc
											"¿Qué es esto? ¡Debes\nsaltar para esquivar\nchatarra de esa ciénaga todo\nel tiempo!\n", // swamp dick
											"Rocas hirviendo de la\nCiénaga de Vapor. Están\nllenas de vapor.\n\n", // steam rock
											"Una columna antigua que\niba a caer tarde\no temprano. Pero\neligió caer justo\nahora.", // mausoleum 
											"Escapas corriendo de\nla pila de esqueletos. ¡Como todas\nlas pilas de esqueletos,\nhay que golpearla!\n", // skelly pile
											"La vieja pared de una tumba\nque posiblemente tenga\narañas y chatarra\nen su interior.\n", // tomb wall
											"Un aparato de alta velocidad\nperfecto para darte\nel impulso extra\nque estabas buscando.\n", // boost
											"Un delicioso emparedado\ncon pan suave y esponjoso,\nlechuga crujiente y\ntomates orgánicos\nrecién cosechados.", // sandwich desc
											"Tocino ahumado y crocante,\ncaliente y cortado\nen fetas gruesas,\nlisto para un panqueque.\n¿Ya te dio hambre?", // bacon desc
											"El asistente más leal\ndel Rey Helado.\n\n\n", // gunter desc
											"Una celestial porción de\npastel dulce y cremoso\ncoronado con una baya\nroja y madura relleno\nde salsa de baya.", // royalcake desc
											"Un refresco frío y\nrefrescante sabor a\ncereza que sin duda\nte quitará toda la sed.\n", // potion
											"Un trozo de tiempo,\nmaterializado en forma\nfísica.\n\n", // frag
											"Una carta muy\namable y considerada\nde un muy buen amigo.\n\n", // word desc
											"Polvo del tronco del\nÁrbol de Polvo para Tontos.\nPuede adormecer a los\nmonstruos más grandes\ncuando lo inhalan.", // dust desc
											"Un brebaje misterioso\nque hace que tu cuerpo\nse caliente de ira.\nEs toda la ira de\nlos niños de hoy en día.", // rage desc
											"Me da pena cualquiera\nque quede atrapado\ndebajo de estas\nadorables criaturas.\n", // cutie desc
											"Flambo mismo escupió\neste escudo que te protege\nde toda clase de\npeligro.\n", // fire desc
											"¡Ponte esta belleza\ny encontrarás tesoros\nque ni siquieras sabías\nque deseabas!\n", // vacuum desc
											"Beemo hizo estos\nbrazaletes especiales\npara que Finn y Jake tengan\nbuena suerte.\n", // friendbracelet desc
											"Una reliquia invaluable\nque le da a quien la lleva golpes\npoderosos más rápidos.\n\n", // powerbracelet desc
											"¡El mejor accesorio\npara el máximo poder\nde recarga de golpe!\n\n", // candy desc
											"Una fina neblina que convierte\nen pollo a cualquier criatura\nque toque.\n\n", // pollospray desc
											"Se supone que este objeto\nda suerte, pero tal vez\nhaya algo más allí...\n\n", // nose desc
											"Esta reliquia posee\nmuchos poderes\nmisteriosos...\n\n", // demon desc
											"¡Las armaduras! Obtén\nprotección de primera con\nestas hombreras\nmilitares.\n", // padding desc
											"¡Un elixir muy helado y un poco\nagrio para poner esas piernas\nen movimiento!\n\n", // boostpow desc
											"¡Un hechicero dotó esta\nvara con el poder\nde la velocidad! Más\nespecíficamente, quien\nla porte será un poco más rápido.", // boostsp desc
											"Un suéter rosado tejido a mano\nhecho por DP para Finn\ncon un corazoncito\ncosido.\n", // sweater desc
											"¡Algunas gafas elegantes\npara las chicas y chicos\ncon más onda!\n\n", // friendbuff desc
											"¡Pide refuerzos! ¿Quién\nvendrá a rescatarte?\n\n\n", // phone desc
											"¡La espada familiar. Es un\narma enorme y\nformidable moldeada\ncon la sangre del\ndemonio Kee-Oth!", // demontongue desc
											"¡Las propiedades de espada\ndel pez espada se\nusaron para crear una\npoderosa arma acuática!\n", // swordfish desc
											"Una elección frecuente\npara quienes disfrutan\nde destrozar cosas\nde modo glorioso.\n", // jackhammer desc
											"Es una vasija de esperanza\npara quienes la empuñan,\ny de perdición sónica para\nquienes se cruzan en su camino.\n", // hopesynth desc
											"Esta espada posee\nfantásticos poderes de corte...\nAdemás, brilla en la oscuridad.\n\n", // shinesword desc
											"¡La poderosa hacha de Marcy!\nNo debes bromear\ncerca de este insturmento\nmortal.\n", // bass desc
											"El epítome del diseño\ningenioso. Esta arma\nes una cuchara Y también\nun tenedor.\n", // utensil description
											"Tu clásica vara\nmágica y práctica\npara golpear.\n\n", // club desc
											"¡El pie en el extremo es\nútil para patearles\nel trasero a tus enemigos!\n\n" // kicker desc
						};

	/// <summary>
	/// Fun facts per gallery item, in the same order as galleryDescriptions. Each fact bullet
	/// begins with "+ ". Text is padded to about four lines for the box named by generalMenu's
	/// "DATOS DIVERTIDOS" heading.
	/// </summary>
	public static string[] galleryFacts = { // espacio superior e inferior, salto de línea
											"+ El último humano\nque se conozca en Ooo.\n+ Tiene un cabello fabuloso\n+ Es el mejor cabello", // finn desc
											"+ Tiene 28 años\n+ Usa pantalones invisibles\nhechos de seda\nde araña", // jake desc
											"+ ¡Sus emociones son\ntan fuertes que\npodrían hacer explotar\nel mundo entero!", // peppermint desc
											"+ Siempre dispuesta\na una buena charla femenina\n\n", // princess bublegum desc
											"+ Sabe cómo convertir\nsu pelota en un sombrero\n+ ¡Simplemente es\nel mejor!", // james desc
											"+ Solo se viste\ncon alta costura\n+ ¡A este ganso le\nencanta rimar!", // ganso desc
											"+ ¡Jake y Arcoiris\nhacen un gran dúo\nde viola!\n", // arcoiris fact
											"+ Finn todavía puede\nrespirar porque su\ncara se asoma por\nla boca de Jake", // jake suit fact
											"+ Afirma haber\ncreado él solo\nel primer calambre\nde pierna.", // waferbeus desc
											"+ ¡Cuando se rompan\nlas leyes del bosque,\nno tendrá\npiedad!", // wizard desc
											"+ Nadie está seguro\nde lo que sucede de verdad\nen esa mente con forma\nde limón que tiene.", // lord desc
											"+ No es muy amable\n+ ¡Ni siquiera es amable\ncon su Cuervonejo!\n", // ravens desc
											"+ Tiene dos formas;\nuna de cuervo-conejo\npequeño y negro y\nuna forma humana", // raven fact
											"+ ¡Pueden congelar el\ntiempo!\n\n", // candygurade desc
											"+ Su cola se separa\nen dos extremos.\nBastante raro, ¿no?\n", // the beast fact
											"+ Es como un Esqueleto\nViscoso, pero en grande y\ncon motosierras.\n", // bone growth fact
											"+ Siempre se mete\nen problemas\n+ A algunos les gusta\nsaltar hacia atrás", // gumbigones fact
											"+ No parece\nmolestarle un poco de\njaleo\n", // gumball bear fact
											"+ Sus lanzas de caramelo\nno sirven de mucho\npara defenderlos\nde los golpes", // bearrel fact
											"+ Finn no sale\nlastimado si se cruza\npor accidente\ncon estos tipos", // candy grame fact
											"+ ¡Casi tan contundente\ncomo el propio Finn!\n+ Tiene un poco de\nmal carácter", // ninja lord desc
											"+ Formado por un solo\nojo, algunas llamas\ny pura maldad\n", // ifurine desc
											"+ Puede ver con\nsus dos ojos flotantes\npero no puede moverse\nmás que unos meneos", // gel beats desc
											"+ El Imitador puede\ntomar la forma de\ncualquier cosa\n", // munchies desc
											"+ Cada oso tiene un\nsímbolo único\nde nacimiento en la\nbarriga.", // drum bear fact
											"+ Solo camina\nde costado\n+ Oriundo de la\nCiénaga de Vapor", // vapor combat desc
											"+ Las cabras jóvenes\nse llaman niños\n+ Esta tiene menos\nde un año", // mode fact
											"+ Voladores naturalmente\nacrobáticos\n+ No es muy fanático\nde la compañía", // canni bear fact
											"+ Son altamente\ninflamables\n\n", // itty desc
											"+ A veces uno\npuede dormir como\nun tronco\n", // log 
											"+ Hace un buen trabajo\ncomo roca\n\n", // stone 
											"+ Algunos de estos\nárboles han estado\nen el bosque\npor cientos de años", // tree 
											"+ Algunos bastones de caramelo\nson personas de caramelo,\npero este es simplemente\nun poste de luz", // staff 
											"+ Hecho 100%\nde azúcar y dulces,\nal igual que el resto del\nDulce Reino", // candy wall
											"+ Usada principalmente\npara baños calientes de chocolate\n\n", // tea cup
											"+ Paredes como esta son\nfuertes pero pueden romperse\ncon un buen golpe de\ncualquier arma", // dungeon wall
											"+ Ruinas así solo\nse encuentran\nen el calabozo\nsubterráneo", // dungeon ruin
											"+ Este tipo de bote\nera bastante común\nantes de la Guerra\nde los Hongos", // castle boat
											"+ ¡Saludable para tu\ncorazón!\n+ Parece un arbolito\n", // seed pod
											"+ Lanza los jugos\nácidos del monstruo\npara ayudar a\nla digestión.", // lava nipple
											"+ ¡Una peña hecha\nde lava!\n+ Sueña con\natrapar aventureros", // lava rock desc
											"+ No hay forma de\nromperlo sin algún\ntipo de arma\n", // cactus desc
											"+ Este obstáculo\nllega hasta\nel camino\n", // swamp dick
											"+ Escupen chorros de vapor\nque dañan tu visión,\nasí que debes estar\natento", // steam rock
											"+ La Cripta está bien\nsin él. Solo\nsirve para aparentar\n", // mausoleum 
											"+ Terminaron teniendo\nmás cráneos que\nesqueletos y por eso\ntuvieron que apilarlos", // skelly pile
											"+ Puede romperse\ncon un arma\n+ Parece una cara\n", // tomb wall
											"+ Aparecen en el\ncamino durante\nlas persecuciones\n", // boost
											"+ Jake es algo así\ncomo un experto en emparedados\n\n", // sandwich desc
											"+ A Jake le vendría\nmuy bien un poco\nde tocino\n", // bacon desc
											"+ El mejor amiguito\ndel Rey Helado\n\n", // gunter desc
											"+ El dulce más delicioso\nde todo Ooo\n\n", // royalcake desc
											"+ ¡Tiene sabor a cereza!\n\n\n", // potion
											"+ Es difícil saber\ncuál viene del pasado\ny cuál del futuro.\n+ El tiempo es extraño.", // frag
											"+ Fin recobrará\nla salud\n+ Posiblemente escrito\npor la Princesa Flama", // word desc
											"+ Frecuentemente utilizado para\nsabotear a los oponentes\nantes de un juego de\najedrez.", // dust desc
											"+ ¡Este potente jugo\nestá hecho de las\nespecias más picantes\nque existen!", // rage desc
											"+ Finn puede caminar\nsobre obstáculos\ncomplicados\n", // cutie fact
											"+ Hecho de un montón\nde saliva humeante.\n\n", // fire fact
											"+ Los objetos de colección\nvan directo a Finn\n+ A batería\n", // vacuum desc
											"+ Jake aparece más\na menudo\n+ Hecho con mucho\namor", // friendbracelet desc
											"+ ¡Lanzar un golpe\nes más rápido!\n+ ¡Se ajusta a todas\nlas muñecas!", // powerbracelet desc
											"+ ¡Los golpes poderosos\nviajan más rápido\ny causan más daño!\n+ Es genial.", // candy desc
											"+ Hecho de yema de\nhuevo y patas de pollo.\n+ Viene en tres\nfragancias encantadoras.", // pollospray desc
											"+ La barra de potencia\nse llena más rápido.\n+ Moldeada a partir de\nla nariz de un arqueólogo.", // nose
											"+ Conoce el deseo\nde todos los corazones.\n+ Es un tanto\ndemoníaco.", // demon desc
											"+ ¡Finn puede dar\notro golpe!\n+ También está hecho\nde fino cuero de árbol.", // padding desc
											"+ Le da a Finn un impulso\nde velocidad extra.\n+ Solo se vende en\nla Ciudad de Magos.", // boostpow desc
											"+ ¡Multiplica la potencia\nde los cojines de impulso!\n+ También protege\ncontra los raspones.", // boostsp desc
											"+ Ofrece una sorprendente\nprotección contra impactos\n+ Es bonito y abrigado\n", // sweater desc
											"+ ¡Los poderes de los amigos\nduran más o son\nmás poderosos!\n+ Serás un chico con onda.", // friendbuff desc
											"+ Un poco de magia\nmoderna que\npermite que las personas\nhablen entre sí.", // phone desc
											"+ Hecha de la sangre\ndel demonio\nKee-Oth\n+ Es una espada genial", // demontongue desc
											"+ Hecha de metales\ny diamentes fuertes\ne inusuales\n+ No es un pez real", // swordfish desc
											"+ Moldeado con la imagen\nde dos grandes héroes\n+ Es mucho más\nliviana que lo que parece", // jackhammer desc
											"+ Un verdadero sintetizador\npetrificado de una época\nprevia a la\nGuerra de los Hongos", // hopesynth desc
											"+ Grabada con\nrunas antiguas\n+ Espada muy genial\n", // shinesword desc
											"+ Reliquia de la familia\nde Marceline\n+ Originalmente era\nun hacha de batalla", // bass desc
											"+ Originalmente usada para\ncomer\n+ Diseñada por un gigante\npara comer sopa grumosa", // utensil fact
											"+ Está hecho\nde roble mágico y\nde acero fino encantado\n", // club desc
											"+ En realidad\nmide más que un pie.\n\n" // kicker desc
						};
						
						
	/// <summary>
	/// One tip per gallery item, in the same order as galleryDescriptions and galleryFacts. Tips
	/// are mostly two lines, within the header's three extra bottom lines, and are shown under the
	/// "CONSEJO:" heading.
	/// </summary>
	public static string[] galleryTips = { // 3 espacios extra inferior
											"Finn está mejor cuando no se está\nmuriendo. Trata de que no se muera.", // finn desc
											"¡Su habilidad varía durante una batalla\no si tiene mala salud!", // jake desc
											"¡Asegúrate de convocarla cuando\nquieres ver cosas incendiándose!", // peppermint desc
											"Es una orquídea hermosa, solo\nnecesitas conocerla mejor.", // princess bublegum desc
											"Llama a James cuando no te esté yendo\nmuy bien. ¡Él te ayudará!", // james desc
											"Si te queda poco efectivo,\nGanso Manso puede llenar tu cartera.", // ganso desc
											"Si Finn está en aprietos, es mejor\ndejar que Arcoiris ayude con su poder volador.", // arcoiris desc
											"¡Cuanto menos maltratos sufra el traje,\nmás podrá usarlo Finn!", // jake suit desc
											"Resulta que manipular el tiempo\npuede ser bastante útil.", // waferberus desc
											"Finn puede golpear a los pollos\ndel hechicero en vez de esquivarlos.", // wizard desc
											"Estar en movimiento es\ntu mejor opción.", // lord desc
											"Se le va un poco la mano con\nlos rayos. ¡Trata de estar en movimiento!", // ravens desc
											"¡Trata de darle un pisotón cuando\npase zumbando!", // raven fact
											"¡Encuentra momentos entre ataques\npara golpearlo rápido al costado de la cara!", // candygurade desc
											"Aléjate de esa boca o podrías\nvolverte la cena de la Bestia", // the beast fact
											"Mira si puedes ver leer sus movimientos\npara saber dónde atacará.", // bone growth fact
											"Se los puede lanzar fácilmente a enemigos\nque arrojan a las pobres criaturas.", // gumbigones fact
											"Si bien tienen una apariencia feroz,\nno les interesa luchar contigo.", // gumball bear fact
											"¡Se acercan corriendo rápido,\nten preparado un buen golpe para ellos!", // bearrel fact
											"No es más que un simple espectador.\nNo necesitas preocuparte por ellos.", // candy grame fact
											"¡Pega fuerte, así que ten preparado\nun golpe más fuerte!", // ninja lord desc
											"Sus movimientos podrían derribarte,\npero debes apuntar al centro.", // ifurine desc
											"¡Es mejor esquivarlo, pero si quedas\natrapado, golpéale mucho la barriga!", // gel beats desc
											"Siempre verás mirones que se asoman\ndel interior de su pecho.", // munchies desc
											"Pero no hay tiempo para bailar,\n¡debes avanzar dando golpes!", // drum bear fact
											"Ten cuidado con sus pinzas.\n", // vapor combat desc
											"No te interpongas en su camino\nhasta que esté cerca para golpearlo.", // mode fact
											"¡Mira esa caída en picada y golpéalo\ncuando tengas su rostro a la vista!", // canni bear fact
											"Es posible golpear el esqueleto\nuna vez que saltas la viscosidad.", // itty desc
											"No te dejes llevar, es mejor\nsaltarlo y seguir avanzando.", // log 
											"Las espadas son ideales para\nluchar contra objetos así.", // stone 
											"Finn puede saltar, pero no tan alto...\n", // tree 
											"En caso de necesitarlo, Finn puede\nescapar por el extremo del mango.", // staff 
											"No se puede superar sino saltándola\no atravesándola.", // candy wall
											"Es muy delicada... ¡Un golpe\nrápido es suficiente!", // tea cup
											"Siempre puedes usar la puerta, ¡pero\ndestrozarla es lo mejor!", // dungeon wall
											"Iguales a una roca, pero más complicadas.\n¡Se destrozan del mismo modo!", // dungeon ruin
											"Estás advertido de no usar este\nbote. Demasiados agujeros.", // castle boat
											"Puedes comerlo al vapor o crudo.\n¡Como más te guste!", // seed pod
											"Mejor esquivarlo, a menos que quieras\nquedar cubierto de secreción de monstruo.", // lava nipple
											"¡Llegan rápido! Ten cuidado\nsi estás dentro de un monstruo.", // lava rock desc
											"No golpees a menos que quieras\nespinas enormes en tu mano.", // cactus desc
											"¡Salta esa chatarra! ¡Sáltala! A menos\nque puedas romperla... Podría funcionar.", // swamp dick
											"Golpearlas es una complicación.\nEs mejor evitarlas del todo.", // steam rock
											"¡Aléjate de esas columnas tambaleantes!\nNo es seguro.", // mausoleum 
											"¡No le queda cerebro, no cuesta nada\ngolpearlo!", // skelly pile
											"Podrías tratar de usar la puerta o\nun hacha de batalla. Depende de ti.", // tomb wall
											"¡Para conseguir velocidad,\nconsigue todos los que puedas!", // boost
											"Agrégale mostaza para lograr\nun picante dulzón.", // sandwich desc
											"Si te gusta probar cosas nuevas,\n¡ponle azúcar negra de arce!", // bacon desc
											"Frótale la barriguita para\ntener buena suerte.", // gunter desc
											"Sabe bien con helado.\nHay altas probabilidades.", // royalcake desc
											"No son mágicas, pero el sabor\na cereza es delicioso.", // potion
											"¡Junta varias para abrir\nportales extra!", // frag
											"Conviene tomarlas si tiendes\na deprimirte mucho.", // word desc
											"¡Las próximas misiones de rescate\nse vuelven facilísimas!", // dust desc
											"Una buena opción si necesitas\nuna dosis de poder destructivo.", // rage desc
											"¡Puedes pisotear y destruir cosas\nque antes no podías destruir!", // cutie fact
											"Esto te dará una oportunidad extra\nla próxima vez que Finn pelee.", // fire fact
											"¡Las búsquedas de objetos de colección\nse vuelven facilísimas!", // vacuum desc
											"¿Te sientes solo? ¿Necesitas un buen\namigo? ¡Ponte esto!", // friendbracelet desc
											"¡Recarga tu golpe de inmediato\ncon esto y nunca pierdas el ritmo!", // powerbracelet desc
											"¡Los golpes recargados derriban\na los enemigos con menos intentos!", // candy desc
											"No es una buena idea si le temes\nde verdad a los pollos.", // pollospray desc
											"Parece que ganas más oro\ncuando llevas esta joya.", // nose desc
											"¡Una opción útil si sales a correr\npor mucho tiempo!", // demon desc
											"Consigues un corazón extra\napenas te las pones.", // padding desc
											"¡Esto también te vuelve invencible!\nTrata de romper muchas cosas.", // boostpow desc
											"¡Podrás alcanzar a los malos\ny atraparlos muy rápido!", // boostsp desc
											"Tus amigos se alegrarán de verte\nbien abrigado con ese suéter.", // sweater desc
											"¡Tus amigos quieren impresionarte\nde verdad ahora!", // friendbuff desc
											"Puede servir para obtener la habilidad\nde un amigo querido.", // phone desc
											"Si se rompe, serán malas noticias,\nasí que debes cuidarla bien.", // demontongue desc
											"Es mejor tenerla en el congelador\ncuando no se usa.", // swordfish desc
											"¡Que no se te caiga en el pie!\n", // jackhammer desc
											"No te desanimes si no sabes tocarlo\nal principio. Requiere de práctica.", // hopesynth desc
											"¡Perfecta para usar de noche!\n", // shinesword desc
											"Si Marceline te encuentra usando\nsu hacha, ¡te matará!", // bass desc
											"El lado puntiagudo hacia afuera.\n", // utensil description
											"Mantenlo cerca de tu cabeza\nsi te cuesta balancearlo.", // club desc
											"Serviría de bastón si Finn\nfuera súper viejo." // kicker desc
						};
						
	/// <summary>
	/// Cutscene lines. Entries labelled cinIntro0 to cinIntro22 take slots 0 to 22, and cinEnd0 to
	/// cinEnd18 take 23 to 41. The first line of each entry is the speaker and the rest is speech.
	/// Because the ending lines sit right after the intro, adding an intro line shifts every ending
	/// index.
	/// </summary>
	public static string[] cinematicText = { // 2 espacios extra inferiores
										"Finn:\n¡Vaya! ¿Qué sucede por ahí?\n¡Será mejor que vaya a ver!\n",  // cinIntro0
										"???\n¡No, no, no, no! ¡Eres un tonto!\n\n", // cinIntro1
										"Finn:\n¿Qué?\n\n", // cinIntro2
										"???\n¡Nooo! ¡¿Te das cuenta de lo que has hecho?!\n\n", // cinIntro3
										"Finn:\n¿Qué? ¿Te conozco?\n\n", // cinIntro4
										"???\n¡Me golpeaste y me hiciste\nañicos!\n", // cinIntro5
										"Finn:\n¡Ah! Te golpeaba porque eres\nmalvado. ¿Cuál es el problema?\n", // cinIntro6
										"???\n¡HUMANO TONTO!\n¡No soy malvado! Soy...\n", // cinIntro7
										"Tótem del Tiempo:\n¡El Tótem del Tiempo!\n\n", // cinIntro8
										"Finn:\n... ¿Estás seguro? Te vas malvado.\n\n", // cinIntro9
										"Tótem del Tiempo:\n¡Pues no lo soy! Soy la encarnación\nde todo acto heroico en Ooo. Si me destruyes,\n¡los eliminarás por completo!", // cinIntro10
										"Tótem del Tiempo:\n¡Ahora todo el flujo de tiempo está\nenredado! Debes arreglarlo, niño humano.\n", // cinIntro11
										"Tótem del Tiempo:\nJunta Esquirlas de tiempo para reconstruir la historia.\n¡Luego encuentra qué queda de mi cuerpo\nquebrado y aplastado y vuelve a unirme!", // cinIntro12
										"Tótem del Tiempo:\n¡Si no lo haces, la vida tal como la conoces\nnunca habrá existido y el caos gobernará\neste mundo indefenso al que llamas hogar!", // cinIntro13
										"Finn:\nSehhh, sigo pensando que eres malvado.\n\n", // cinIntro14
										"Tótem del Tiempo:\n¡Puedo ver el futuro! Ya me dijiste\nque lo harías en el futuro, ¡así que\ndebes hacerlo!", // cinIntro15
										"Tótem del Tiempo:\nConfía en mí. El tiempo y sus misterios son\nmuy misteriosos y extraños para los humanos.\n¡Ahora VE!", // cinIntro16
										"Finn:\nEl Tiempo no es tan malo. Puedo hacerlo.\n¡Prepárate, TT!\n", // cinIntro17
										"Tótem del Tiempo:\n¡Sí! ¡Buen trabajo! ¡Comienzo a sentirme\nmás poderoso!\n", // cinIntro18
										"Tótem del Tiempo:\n¡Sí, sí! ¡¿Lo sientes?!\n¡¿Lo sientes, humano?!\n", // cinIntro19
										"Finn:\nAy, tengo comezón.\n\n", // cinIntro20
										"Tótem del Tiempo:\nSí, el tiempo puede dar comezón.\n\n", // cinIntro21
										"Tótem del Tiempo:\n¡AHORA VETE! ¡Ve a buscar el resto de mí\nantes de que sea demasiado tarde!\n", // cinIntro22
										
										"Tótem del Tiempo:\n¡Excelente! ¡Empiezo a sentirme otra vez\ncomo el mismo de siempre!\n", // cinEnd0
										"Tótem del Tiempo:\nY PRONTO SERÉ PODEROSO\nPARA...\n", // cinEnd1
										"el Tótem del Tiempo:\nYo, ehm... ¡SÍ, genial! ¡Qué bien!\n\n", // cinEnd2
										"Finn:\nSe está poniendo raro aquí afuera.\n¿Estás reparando el flujo de tiempo?\n", // cinEnd3
										"Tótem del Tiempo:\n¡Síp, funciona a la perfección!\n\n", // cinEnd4
										"Tótem del Tiempo:\n¡Excelente! ¡EXCELENTE!\n¡Por fin regresé a mi forma todopoderosa!\nAhora puedo seguir cumpliendo mi desti...", // cinEnd5
										"Finn:\nAún parece que el mundo está todo revuelto.\nCreo que no reparaste nada.\n", // cinEnd6
										"Tótem del Tiempo:\nNo, está bien.\n\n", // cinEnd7
										"Finn:\nAh, pero...\n\n", // cinEnd8
										"Tótem del Tiempo:\nSí, no. ¡Todo está bien!\nSupongo que hay alguna que otra cosita\npara reparar, pero en general...", // cinEnd9
										"Tótem del Tiempo:\nSí, parece que todo salió bien\nal final.\n", // cinEnd10
										"Tótem del Tiempo:\n¡Ja, ja! Síp, nada mal...\n\n", // cinEnd11
										"Finn...\n¡Amigo, no tengo que ser el amo del tiempo\ny el espacio para ver que nada cambió!\n", // cinEnd12
										"Tótem del Tiempo:\n¡De acuerdo! Volver a unirme\nno arregló el tiempo. No sé qué fue\ntodo eso...", // cinEnd13
										"Tótem del Tiempo:\n¡Me sentía muy raro estando todo desarmado!\n\n", // cinEnd14
										"Finn:\n¡Prepárate para volver a sentirte así, \nmaldito mentiroso!\n", // cinEnd15
										"Tótem del Tiempo:\n¡AGUARDA, HUMANO!\n¡Antes de que hagas algo estúpido!\n", // cinEnd16
										"Tótem del Tiempo:\n¡Ahora que estoy entero, puedes llevarme\ncontigo! Y tal vez juntos, podamos sacar\nal mundo de este...", // cinEnd17
										"Tótem del Tiempo:\nENREDO EN EL TIEMPO.\n\n", // cinEnd18
										
						};
	/// <summary>
	/// Quest type labels. "MISIÓN #" ends in "#", which suggests a number is appended after it at
	/// display time. The other entries name quest kinds by index.
	/// </summary>
	public static string[] questTypes = {
										"MISIÓN #",
										"¡COLECCIONAR!",
										"¡PERSECUSIÓN!",
										"¡ENTREGA!",
										"¡RESCATE!",
										"¡ENFRENTAMIENTO!"
									};					
	/// <summary>
	/// Credits titles. Each title is preceded by two or more empty strings, giving the large top
	/// space the header notes. Those blanks act as spacer rows, so the positions between titles
	/// must stay fixed when editing. The final entry is the trademark line.
	/// </summary>
	public static string[] credits =			{   // gran espacio superior
											"","","Dictador creativo",
											"","","Gran dibujante",
											"","","Maestro de música",
											"","","","","","Productor renombrado",
											"","","Escritor con onda",
											"","","Voces lindas",
											"","","","","Taskmaster de pruebas",
                                            "","","Evaluador Gamma",
											"","","","Amigos de producción",
											"","","","Localizador",
											"","","Otro productor",
											"","","Gurú de las asociaciones",
											"","","Hechicero de estrategias nivel 12",
											"","","Director general de juegos",
											"","","El vicepresidente",
											"","",
											"ENREDOS EN EL TIEMPO y todos los personajes y elementos relacionados son marcas comerciales de y © Contoso Studios"
														};

															
	/// <summary>
	/// Menu and HUD labels addressed by index; the comments give the index for the first several,
	/// "start game" at 0 to "voices: off" at 12. Some labels are split across two slots, e.g.
	/// "SEGUIR"/"jugando" and "MISIÓN"/"COMPLETA". "Salir" appears twice and "DATOS
	/// DIVERTIDOS"/"CONSEJO:" repeat generalMenu, so each copy belongs to its own slot and none can
	/// be removed. The header notes 28 spaces on top and 30 below.
	/// </summary>
	public static string[] miscMenu = 			{ //28 espacios superiores e inferiores 30
											  "¡Comienza la misión!", // button: 'start game' 0
											  "Libro", // button: 'lore' 1
											  "Opciones", // button: 'options' 2
											  "Créditos", // button: 'credits' 3
											  "MÁS", // button: 'more games' 4
											  "Galería", // button: 'gallery' 5
											  "Logros", // button: 'achievements' 6
											  "Tablero de puntuaciones", // button: 'high scores' 7
											  "De todo un poco", // button: 'misc' 8
											  "CONTROLES: INCLINAR", // controls: tilt 9
											  "CONTROLES: TOCAR", // controls: fingers 10
											  "VOCES: ENCENDIDO", // voices: on 11
											  "VOCES: APAGADO", // voices: off 12
											  "Idioma",// LANGUAGE
											  "CALIFICAR", // rate 
											  "POLÍTICA DE PRIVACIDAD", // privacy 
											  "TÉRMINOS DE USO", // terms 
											  "¡SUPERADO!", // wasted
											  "¡Está en pausa!", // game paused
											  "Reanudar", // resume
											  "SEGUIR", // keep
											  "jugando", // playing
											  "Salir", // quit
											  "DEJAR", // stop
											  "de jugar", // playing
											  "Guardar", // save changes
											  "Guardar y Salir", // save changes and quit 
											  "Salir sin Guardar", // quit without saving changes
											  "MISIÓN", // MISSION 
											  "COMPLETA", // COMPLETED
											  "MÁS VELOCIDAD", // SPEED UP!!!
											  "Total:", // total 
											  "MEJOR PUNTUACIÓN", // NEW HIGH SCORE
											  "¡NUEVO RÉCORD!", // NEW BEST TIME
											  "Resultados", // results 
											  "¡GANAS!", // YOU WON
											  "¡PIERDES!", // YOU LOST
											  "¡Elige un poder!", // select a powerup
											  "Pasos", // skips 
											  "Misiones", // quests 
											  "completas", // complete 
											  "LISTO", // DONE
											  "Estadísticas", // stats 
											  "Misiones sup.:", // quests completed  
											  "Pasos hechos:", // skips used 
											  "Cosas golpeadas:", // events hit
											  "Tiempo de juego:", // timeplayed     
											  "CINEMÁTICA", // CINEMATIC 
											  "PISTAS", // HINTS
                                              "Sí", // yes
                                              "No", // no
                                              "¡Ya!", // okay
											  "Atrás", // back
											  "OK", // ok
                                              "Volver a jugar", // play again
                                              "Práctica", // practice
                                              "Mapa", // Map
                                              "Salir", // EXIT
                                              "Continuar", // continue
											  "¡Toca aquí!", // tap here
											  "Sin daños", // no damages
											  "Mejor tiempo", // best time
											  "Tiempo a superar", // time to beat 
											  "Amigos", // friends
											  "Villanos", // villans 
											  "Malos", // villains
											  "Ambiental", // environmental
											  "Elementos", // elements 
											  "Armadura", // armor 
											  "Armas", // weapons
											  "DATOS DIVERTIDOS",
											  "CONSEJO:",
								  			  "Sin maldad", // cactus threat test
							  				  "Tiempo de picazón", // castle boat water test
											  "Funciona a la perfección", // cheese it works test
									  		  "Confusión", // confusion
											  "¿Quieres dejar de jugar?", // quit cinematic
											  "¡Nuevo objeto\nen la Galería!", // new gallery i
											  "¡Genial!", // nice
											  "Fallaste", // you failed
											  "Cargando" // loading
						};	

}
