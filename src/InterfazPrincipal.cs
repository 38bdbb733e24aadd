/*
 * Draws the main menu with the immediate-mode GUI, which has a row of animated buttons, one
 * content panel at a time (records, missions, app list, info or difficulty choice), and a name and
 * language setup screen. Start sizes the per-button animation arrays and reads the saved name, so
 * it must run before Update or OnGUI touch those arrays. Update pulses each clicked button through
 * AnimarComponentes and clamps the GUI opacity values. OnGUI reads and writes the shared button
 * states, selected tab and scroll positions, and the Play button hands off to the IniciarNivel
 * coroutine, which loads a scene based on the saved difficulty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InterfazPrincipal : MonoBehaviour {
	/// <summary>
	/// Parallel with rectCompPrinc and indexed by compPrinc values: index 0 is the full background,
	/// and the window types are the panel backgrounds chosen through Botones.tipoDeVentana.
	/// </summary>
	public Texture2D[] textCompPrinc; 
	public Rect[] rectCompPrinc; 

	public Texture2D[] textCompAnim_1;
	/// <summary>
	/// One rectangle per menu button, sharing indexes with botones and compAnim_1;
	/// AnimarComponentes rewrites an entry while it pulses and restores it afterwards, and it must
	/// be at least as long as botones.
	/// </summary>
	public Rect[] rectCompAnim_1;

	/// <summary>
	/// Entry i is drawn in rectCompAnim_1[i], and its estadoBoton decides which panel OnGUI shows.
	/// </summary>
	public Botones[] botones;

	/// <summary>
	/// Difficulty button backgrounds: index 0 for unselected and index 1 for the currently saved
	/// difficulty.
	/// </summary>
	public Texture2D[] botonesImg2; 

	public GUISkin skinGeneral;

	/// <summary>
	/// Buffer for the name text field; it is loaded in Start and only written back to PlayerPrefs
	/// when Play is pressed on the setup screen with a non-empty value.
	/// </summary>
	string nombreEditado = string.Empty;

	/// <summary>
	/// While true, OnGUI shows the setup screen instead of the button row and panels.
	/// </summary>
	bool seleccionNombre;

	[System.Serializable]
	public class Botones{
		public string name;
		/// <summary>
		/// Indexed by estadoBoton, so each button needs at least two textures, for states 0 and 1.
		/// </summary>
		public Texture2D[] textBoton;
		/// <summary>
		/// Picks the rectCompPrinc and textCompPrinc pair drawn as the panel background while this
		/// button is selected.
		/// </summary>
		public compPrinc tipoDeVentana;
		/// <summary>
		/// Either 0 or 1 through the click handling in OnGUI, which clears every button before
		/// selecting one.
		/// </summary>
		public int estadoBoton;
	}

	/// <summary>
	/// The order of these values must match the order of botones and rectCompAnim_1, because OnGUI
	/// compares loop indexes against them.
	/// </summary>
	public enum compAnim_1{
		botonPlay,
		botonRecords,
		botonLogros,
		botonJuegos,
		botonInfo
	}

	public enum compPrinc{
		fondoGeneral,
		ventanaTipo1,
		ventanaTipo2,
		ventanaTipo3
	}

	/// <summary>
	/// Set for a button when it is clicked; Update keeps calling AnimarComponentes for it until the
	/// animation clears the flag.
	/// </summary>
	private bool[] canAnimate;

	/// <summary>
	/// animacionIniciada marks that the original rectangle has been captured, estadoAnimacion holds
	/// the grow or shrink phase, and rectaTemporal keeps the rectangle to restore.
	/// </summary>
	bool[] animacionIniciada;
	estadosAnimaciones[] estadoAnimacion;
	Rect[] rectaTemporal;
	int estadoAnimacionTutorial;
	Rect rectaTemporalAT;

	/// <summary>
	/// Alpha applied to GUI.color at the start of OnGUI; Update keeps it within 0 to 1.
	/// </summary>
	private float opacidadGUI = 1;
	private float opacidadPaginacion = 1;

	enum estadosAnimacion{
		empezando,
		aumentandoTamanio,
		enEspera,
		disminuiendoTamanio
	}

	enum estadosAnimaciones{
		aumentarTamanio,
		disminuirTamanio
	}

	/// <summary>
	/// Selected records tab (0, 1 or 2, set by the three tab buttons); it indexes both menuRecord
	/// and ControlBD.instance.resultados.
	/// </summary>
	public int recordsActivos;
	public Texture2D[] menuRecord;

	/// <summary>
	/// Shared by the missions and app windows; GUI.Window returns the position, and the window
	/// functions size their rows as this width minus 60.
	/// </summary>
	public Rect rectaVentana;	

	public Texture2D fondoCont1;
	public Texture2D fondoCont2;

	/// <summary>
	/// scrollPosition belongs to the app list and scrollPosition2 to the missions list; each is
	/// written by its window function and then passed through
	/// ConfiguracionGeneral.instance.ControlVentana.
	/// </summary>
	Vector2 scrollPosition;
	Vector2 scrollPosition2;

	AudioSource sonidoMenu;

	void Start(){
		canAnimate = new bool[rectCompAnim_1.Length];
		estadoAnimacion = new estadosAnimaciones[rectCompAnim_1.Length];
		animacionIniciada = new bool[rectCompAnim_1.Length];
		rectaTemporal = new Rect[rectCompAnim_1.Length];
		nombreEditado = PlayerPrefs.GetString("nombreUsuario");
		// PlayerPrefs.GetString returns an empty string for a missing key, so on first run the
		// setup screen opens before the menu.
		if(nombreEditado == string.Empty){
			seleccionNombre = true;
		}

		// Requires a scene object named SonidoMenu with an AudioSource; otherwise Find returns
		// null and this line throws.
		sonidoMenu = GameObject.Find("SonidoMenu").GetComponent<AudioSource>();
	}

	void Update(){
		// Only buttons whose canAnimate flag was set by a click are advanced, once per frame.
		for(int i = 0;i < canAnimate.Length;i++){
			if(canAnimate[i] == true){
				AnimarComponentes(i);
			}
		}

		if(opacidadGUI > 1){
			opacidadGUI = 1;
		}else if(opacidadGUI < 0){
			opacidadGUI = 0;
		}
		if(opacidadPaginacion > 1){
			opacidadPaginacion = 1;
		}else if(opacidadPaginacion < 0){
			opacidadPaginacion = 0;
		}
		
	}

	/// <summary>
	/// One string per language, in Traductor.idiomaNum order; splitting on '-' gives four names
	/// whose positions match DificultadSeleccionada values 0 to 3, so for idiomaNum 1 and i 1 the
	/// label is "Medio".
	/// </summary>
	private string[] dificultades = new string[5]{"Easy-Medium-Hard-Survive","Facil-Medio-Dificil-Progresivo","fácil-Médio-duro-sobreviver","facile-moyen-dur-survivre","facile-medio-difficile-soprav.!"};

	void OnGUI(){
		// Uses the shared matrix from ConfiguracionGeneral, so the fixed coordinates below are all
		// in that one layout space.
		GUI.matrix = ConfiguracionGeneral.matrix;
		GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b,opacidadGUI);
		GUI.skin = skinGeneral;
		GUI.DrawTexture(rectCompPrinc[(int)compPrinc.fondoGeneral],textCompPrinc[(int)compPrinc.fondoGeneral]);

		if(seleccionNombre == false){
			for(int i = 0;i < botones.Length;i++){		
				// Each button is a texture chosen by its state, with an invisible button in the
				// same rectangle catching the click.
				GUI.DrawTexture(rectCompAnim_1[i],botones[i].textBoton[botones[i].estadoBoton]);
				if(GUI.Button(rectCompAnim_1[i],string.Empty,ConfiguracionGeneral.instance.estiloEnBlanco)){
					// Non-Play buttons toggle: clicking an unselected one clears all and selects
					// it, and clicking the selected one clears all; clicks during that button's
					// own pulse are ignored.
					if(i != (int)compAnim_1.botonPlay && canAnimate[i] == false){
						if(botones[i].estadoBoton == 0){
							ReiniciarBotones();
							botones[i].estadoBoton = 1;
						}else{
							ReiniciarBotones();
						}
						sonidoMenu.Play();
					}else if(i == (int)compAnim_1.botonPlay){
						// Play does not toggle a panel but starts the delayed scene load.
						StartCoroutine(IniciarNivel(i));
					}
					// Any click starts the pulse animation for that button.
					canAnimate[i] = true;
				}
			}

			for(int i = 0;i < botones.Length;i++){
				// Drawn after the button row, so the selected panel's background sits on top of
				// it.
				if(botones[i].estadoBoton == 1){		
					GUI.DrawTexture(rectCompPrinc[(int)botones[i].tipoDeVentana],textCompPrinc[(int)botones[i].tipoDeVentana]);
				}
			}
		}

		GUI.Label(new Rect(130,33,100,40),PlayerPrefs.GetString("nombreUsuario") + "\n" + EncryptedPlayerPrefs.GetInt("MejorPuntuacion"),"nombrePuntuacion");

		if(GUI.Button(new Rect(15,100,65,65),string.Empty,ConfiguracionGeneral.instance.estiloEnBlanco)){
			// Toggles the global audio pause for every AudioSource.
			if(AudioListener.pause){
				AudioListener.pause = false;
			}else{
				AudioListener.pause = true;
			}
		}
		// Switches between the menu and the name and language setup screen.
		if(GUI.Button(new Rect(15,178,65,65),string.Empty,ConfiguracionGeneral.instance.estiloEnBlanco)){
			seleccionNombre = !seleccionNombre;
			sonidoMenu.Play();
		}
		
		// These three buttons open external pages in the browser.
		if(GUI.Button(new Rect(877,178,65,65),string.Empty,ConfiguracionGeneral.instance.estiloEnBlanco)){
			Application.OpenURL("http://www.studio.example/");
		}
		if(GUI.Button(new Rect(877,98,65,65),string.Empty,ConfiguracionGeneral.instance.estiloEnBlanco)){
			Application.OpenURL("https://twitter.com/examplestudio");
		}
		if(GUI.Button(new Rect(877,28,65,65),string.Empty,ConfiguracionGeneral.instance.estiloEnBlanco)){
			Application.OpenURL("https://www.facebook.com/examplestudio");
		}

		// Escape is polled here in OnGUI, so it is checked on every GUI event and not just once
		// per frame.
		if(Input.GetKey(KeyCode.Escape))
			{
				Application.Quit();
			}

		if(seleccionNombre == false){
			// The first selected button in this chain decides the panel; when none is selected,
			// the difficulty chooser is shown.
			if(botones[(int)compAnim_1.botonRecords].estadoBoton == 1){
				GUI.Label(new Rect(400,85,200,100),Traductor.traducir("RECORDS","RECORDS","RECORDS","RECORDS","RECORDS"),"tituloVentana2");
				GUI.DrawTexture(new Rect(278,133,320,44),menuRecord[recordsActivos]);

				GUI.Label(new Rect(285,150,100,30),Traductor.traducir("Day","Dia","Dia","Jour","Giorno"),"textoRecordsEspCent");
				GUI.Label(new Rect(386,150,100,30),Traductor.traducir("Month","Mes","Mes","Mois","Mese"),"textoRecordsEspCent");
				GUI.Label(new Rect(487,150,100,30),Traductor.traducir("Total","Total","Total","Total","Totale"),"textoRecordsEspCent");

				if(GUI.Button(new Rect(285,125,100,55),string.Empty,ConfiguracionGeneral.instance.estiloEnBlanco)){
					recordsActivos = 0;
					sonidoMenu.Play();
				}
				if(GUI.Button(new Rect(386,125,100,55),string.Empty,ConfiguracionGeneral.instance.estiloEnBlanco)){
					recordsActivos = 1;
					sonidoMenu.Play();
				}
				if(GUI.Button(new Rect(487,125,100,55),string.Empty,ConfiguracionGeneral.instance.estiloEnBlanco)){
					recordsActivos = 2;
					sonidoMenu.Play();
				}

				GUI.Label(new Rect(289,194,100,30),Traductor.traducir("Name","Nombre","Nome","Nom","Nome"),"textoRecordsEspIzq");
				GUI.Label(new Rect(610,194,100,30),Traductor.traducir("Best Score","Puntuacion","Rankings","Le meilleur score","Classifica"),"textoRecordsEspDer");
				// If the selected results array cannot be read, the outer catch shows the database
				// status text instead; a row that lacks a second field throws inside the inner
				// try, which logs it and moves on to the next row. The loop stops one short of the
				// array length, so the final element is not drawn; rows step 23 pixels, so row 3
				// sits at y 289.
				try{
					for(int i = 0;i < ControlBD.instance.resultados[recordsActivos].Length - 1;i++){	
						try{
							GUI.Label(new Rect(289,220 + i * 23,100,30),ControlBD.instance.resultados[recordsActivos][i].Split(ControlBD.instance.separadorDatos)[0],"textoRecordsIzq");
							GUI.Label(new Rect(610,220 + i * 23,100,30),ControlBD.instance.resultados[recordsActivos][i].Split(ControlBD.instance.separadorDatos)[1],"textoRecordsDer");						
						}catch{
							Debug.LogError("Error");
						}
					}
				}catch{
					GUI.Label(new Rect(350,95,300,400),ControlBD.instance.estadoBDAplicaciones,"estadoBD");
				}
			}else if(botones[(int)compAnim_1.botonLogros].estadoBoton == 1){
				GUI.Label(new Rect(410,45,200,100),Traductor.traducir("MISSIONS","LOGROS","missoes","missions","missioni"),"tituloVentana2");
				// The mission list is drawn by VentanaMisiones inside window id 1.
				rectaVentana = GUI.Window(1,rectaVentana,VentanaMisiones,string.Empty);

				GUI.BeginGroup(rectaVentana);
				GUI.EndGroup();
				scrollPosition2 = ConfiguracionGeneral.instance.ControlVentana(scrollPosition2);
			}else if(botones[(int)compAnim_1.botonJuegos].estadoBoton == 1){
				GUI.Label(new Rect(410,45,200,100),Traductor.traducir("ZALREREN","ZALREREN","ZALREREN","ZALREREN","ZALREREN"),"tituloVentana2");
				// With no app records, the status text from ControlBD is shown in place of the
				// window.
				if(ControlBD.instance.appsRec.Length > 0){
					rectaVentana = GUI.Window(2,rectaVentana,VentanaAplicaciones,string.Empty);

					GUI.BeginGroup(rectaVentana);
					GUI.EndGroup();
					scrollPosition = ConfiguracionGeneral.instance.ControlVentana(scrollPosition);
				}else{
					GUI.Label(new Rect(350,60,300,400),ControlBD.instance.estadoBDAplicaciones,"estadoBD");
				}
			}else if(botones[(int)compAnim_1.botonInfo].estadoBoton == 1){
				GUI.Label(new Rect(400,85,200,100),Traductor.traducir("INFORMATION","INFORMACION","INFORMATION","INFORMATION","INFORMAZIONI"),"tituloVentana2");
				GUI.Label(new Rect(284,194,100,30),Traductor.traducir(
					"Select a difficulty from which you can\nchoose Easy, Medium, Hard and Survival.\nPress play and enjoys adventures\nunique and fun space.\n\nThe easy way and the means so take time\nand in the way Superv. you will have only one life.\n\nControls: Press once to display\nmove and press and hold to shoot",

					"Selecciona una dificultad entre las que puedes\nescoger Facil, Medio, Dificil y Supervivencia.\nDale al play y disfruta de unas aventuras\nespaciales unicas y divertidas. \n\nEl modo facil y el modo medio llevan tiempo\ny en el modo Superv. tendras solo una vida.\n\nControles: Pulsa una vez la pantalla para\nmoverte y pulsa continuadamente para disparar",

					"Escolha uma dificuldade a partir do qual você pode\nEscolha fácil, médio, difícil e sobrevivência.\nAperte o play e gosta de aventuras\nÚnico e espaço divertido.\n\nA maneira mais fácil e os meios para ter tempo\nE no caminho Superv. Você terá apenas uma vida.\n\nControles: Pressione uma vez para exibir\nMover e pressione e segure para atirar",
					"Choisissez une difficulté à partir de laquelle vous pouvez\nChoisissez Facile, Moyen, Difficile et de survie.\nAppuyez sur play et bénéficie d'aventures\nUnique et l'espace amusant.\n\nLe moyen facile et les moyens afin de prendre le temps\nEt de la façon Superv. Vous n'aurez qu'une seule vie.\n\nContrôles: Appuyez une fois pour afficher\nDéplacer et appuyez et maintenez à tirer",
					"Seleziona una difficoltà da cui è possibile\nScegliere Facile, Medio, Difficile e sopravvivenza.\nPress play e gode di avventure\nUnico e lo spazio divertente.\n\nIl modo più semplice e il mezzo in modo da prendere tempo\nE in modo Superv. Avrete una sola vita.\n\nControlli: Premere una volta per visualizzare\nSpostare e tenere premuto per sparare"),"textoRecordsIzq");
			}else{
				// Four difficulty buttons spaced 190 pixels apart, starting at x 120 (i 3 is at
				// 690); GetInt returns 0 for a missing key, so Easy shows as selected by default.
				for(int i = 0;i < 4;i++){
					int b = 0;
					if(PlayerPrefs.GetInt("DificultadSeleccionada") == i){
						b = 1;
					}
					GUI.DrawTexture(new Rect(120 + i * 190,380,156,63),botonesImg2[b]);
					GUI.Label(new Rect(120 + i * 190,382,156,63),dificultades[Traductor.idiomaNum].Split('-')[i],"nombrePuntuacion");
					if(GUI.Button(new Rect(120 + i * 190,380,156,63),string.Empty,ConfiguracionGeneral.instance.estiloEnBlanco)){
						PlayerPrefs.SetInt("DificultadSeleccionada",i);
						sonidoMenu.Play();
					}
				}
			}
		}else{
			// Setup screen: title, name field, Play and Exit, and one button per language.
			GUI.DrawTexture(rectCompPrinc[(int)compPrinc.ventanaTipo3],textCompPrinc[(int)compPrinc.ventanaTipo3]);
			GUI.Label(new Rect(385,85,200,100),Traductor.traducir("CONFIG","CONFIG","CONFIG","PARAM","IMPOS"),"tituloVentana");
			GUI.Label(new Rect(160,225,200,100),Traductor.traducir("Name:","Nombre:","Nome:","Nom:","Nome:"),"textoVentanaDer");
			GUI.Label(new Rect(302,370,200,100),Traductor.traducir("PLAY","JUGAR","JOGO","JOUER","GIOCA"),"textoBoton");
			GUI.Label(new Rect(468,370,200,100),Traductor.traducir("EXIT","SALIR","DEIXAR","QUITTER","LASCIARE"),"textoBoton");
			if(GUI.Button(new Rect(320,345,160,65),string.Empty,ConfiguracionGeneral.instance.estiloEnBlanco)){
				// An empty name is not accepted, so the screen stays open until a name is typed;
				// the database is reloaded after the new name is saved.
				if(nombreEditado != string.Empty){
					PlayerPrefs.SetString("nombreUsuario",nombreEditado);
					seleccionNombre = false;
					ControlBD.instance.ReloadBD();
					sonidoMenu.Play();
				}
			}
			if(GUI.Button(new Rect(490,345,160,65),string.Empty,ConfiguracionGeneral.instance.estiloEnBlanco)){
				Application.Quit();
				sonidoMenu.Play();
			}

			// The flags are not in enum order: Spanish comes before English.
			if(GUI.Button(new Rect(265,265,75,75),string.Empty,ConfiguracionGeneral.instance.estiloEnBlanco)){
				Traductor.ActualizarIdiomaNum((int)Traductor.idiomas.espaniol);
				sonidoMenu.Play();
			}

			if(GUI.Button(new Rect(360,265,75,75),string.Empty,ConfiguracionGeneral.instance.estiloEnBlanco)){
				Traductor.ActualizarIdiomaNum((int)Traductor.idiomas.ingles);
				sonidoMenu.Play();
			}

			if(GUI.Button(new Rect(453,265,75,75),string.Empty,ConfiguracionGeneral.instance.estiloEnBlanco)){
				Traductor.ActualizarIdiomaNum((int)Traductor.idiomas.portugues);
				sonidoMenu.Play();
			}
	
			if(GUI.Button(new Rect(546,265,75,75),string.Empty,ConfiguracionGeneral.instance.estiloEnBlanco)){
				Traductor.ActualizarIdiomaNum((int)Traductor.idiomas.frances);
				sonidoMenu.Play();
			}

			if(GUI.Button(new Rect(641,265,75,75),string.Empty,ConfiguracionGeneral.instance.estiloEnBlanco)){
				Traductor.ActualizarIdiomaNum((int)Traductor.idiomas.italiano);
				sonidoMenu.Play();
			}

			// The name is limited to 15 characters.
			nombreEditado = GUI.TextField(new Rect(390,212,351,44),nombreEditado,15,"editarNombre"); 
		}
	}

	/// <summary>
	/// Plays the start sound, waits two seconds of scaled time, and then loads the scene for the
	/// saved difficulty; values outside 0 to 3 load nothing.
	/// </summary>
	IEnumerator IniciarNivel(int i){
		GameObject.Find("SonidoStart").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(2);
		switch(PlayerPrefs.GetInt("DificultadSeleccionada"))
		{
			case 0:
				Cargando.instance.cargarEscena("Game Level1 SCN Easy");
				break;
			case 1:
				Cargando.instance.cargarEscena("Game Level2 SCN Medium");
				break;
			case 2:
				Cargando.instance.cargarEscena("Game Level3 SCN Hard");
				break;
			case 3:
				Cargando.instance.cargarEscena("Game Level0 SCN Survival");
				break;
		}
	}

	/// <summary>
	/// Deselects every button, which closes any open panel.
	/// </summary>
	void ReiniciarBotones(){
		for(int i = 0;i < botones.Length;i++){
			botones[i].estadoBoton = 0;
		}
	}

	/// <summary>
	/// Draws the missions in two passes: those whose saved flag is 1 come first at full alpha, then
	/// those whose flag is 0 at half alpha, and any other value is not listed. p counts the drawn
	/// rows, and each row is 84 high plus a 15 gap, so the third row (p 2) starts at y 198.
	/// </summary>
	void VentanaMisiones(int windowID){
		scrollPosition2 = GUILayout.BeginScrollView(scrollPosition2);

		GUILayout.BeginVertical();
		float alto = 84;
		int p = 0;
		for(int i = 1;i >= 0;i--){
			for(int a = 0;a < ControlMisiones.instance.misiones.Length;a++){
				if(EncryptedPlayerPrefs.GetInt("misionTerminada" + a) == i){
					if(EncryptedPlayerPrefs.GetInt("misionTerminada" + a) == 0){
						GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b,0.5f);
					}else{
						GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b,1);
					}

					
					Rect rect = new Rect(0,p * (alto + 15),rectaVentana.width-60,alto);
					GUI.DrawTexture(rect,fondoCont2);

					// Mission type labels are stored two per language, so with idiomaNum 3 and
					// tiempoDeMision 1 the index is 7.
					GUI.Label(new Rect(rect.x + 124,rect.y + 7,100,20),ControlMisiones.instance.tiposMisionesText[(int)ControlMisiones.instance.misiones[a].tiempoDeMision + Traductor.idiomaNum * 2],"tipoMision");

					// Beginner missions and completed ones show only the description; other
					// missions also show their saved counter against the target, as in "3/10".
					if(ControlMisiones.instance.misiones[a].tiempoDeMision == tiempoMisiones.principiante || i == 1){
						GUI.Label(new Rect(rect.x + 124,rect.y + 43,100,20),ControlMisiones.instance.misiones[a].descripcionMision[Traductor.idiomaNum],"tituloMision");
					}else{
						GUI.Label(new Rect(rect.x + 124,rect.y + 62,100,20),EncryptedPlayerPrefs.GetInt("ContadorGlobal-tiposDeMisiones-" + a) + "/" + ControlMisiones.instance.misiones[a].objetivoAlcanzar,"progresoMisiones");
						GUI.Label(new Rect(rect.x + 124,rect.y + 38,100,20),ControlMisiones.instance.misiones[a].descripcionMision[Traductor.idiomaNum],"tituloMision");
					}
					GUI.DrawTexture(new Rect(rect.x + 12,rect.y + 12,68,63),ControlMisiones.instance.iconosMisiones[(int)ControlMisiones.instance.misiones[a].tipoDeMision]);

					// Rows are drawn at absolute positions, which take no layout space, so this
					// empty layout button reserves one row's height to give the scroll view its
					// content size.
					GUILayout.Button(string.Empty,"EspacioEnBlanco");
					p++;
				}
			}
		}
			
		

		GUILayout.EndVertical();

		GUILayout.EndScrollView();
	}
	/// <summary>
	/// Each app record is split on separadorDatos: field 0 is the name, fields 1 to 5 are the
	/// descriptions in language order, and field 7 is the link opened by the invisible button over
	/// the icon. The icon comes from imgApps at the same index and is skipped when null, and the
	/// loop stops one short of the array length.
	/// </summary>
	void VentanaAplicaciones(int windowID){
		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
		
		GUILayout.BeginVertical();
		float alto = 84;

		for(int i = 0;i < ControlBD.instance.appsRec.Length - 1;i++){	
			string[] datosApp = ControlBD.instance.appsRec[i].Split(ControlBD.instance.separadorDatos);
			Rect rect = new Rect(0,i * (alto + 15),rectaVentana.width-60,alto);
			GUI.DrawTexture(rect,fondoCont1);

			GUI.Label(new Rect(rect.x + 94,rect.y + 20,100,20),datosApp[0],"textoRecordsEspIzq");
			GUI.Label(new Rect(rect.x + 94,rect.y + 43,100,20),Traductor.traducir(datosApp[1],datosApp[2],datosApp[3],datosApp[4],datosApp[5]),"descripcionApps");
			if(ControlBD.instance.imgApps[i] != null){
				GUI.DrawTexture(new Rect(rect.x - 1,rect.y - 2,92,89),ControlBD.instance.imgApps[i]);
			}
			if(GUI.Button(new Rect(rect.x - 1,rect.y - 2,92,89),string.Empty,ConfiguracionGeneral.instance.estiloEnBlanco)){
				Application.OpenURL(datosApp[7]);
			}

			GUILayout.Button(string.Empty,"EspacioEnBlanco");
		}

		GUILayout.EndVertical();
		
		GUILayout.EndScrollView();
	}

	/// <summary>
	/// The first call only stores the current rectangle. Later frames grow it by velocidad in width
	/// and height while shifting x and y by half, so it scales around its center, until it reaches
	/// 1.25 times the stored width. It then shrinks back, snaps to the stored rectangle and clears
	/// both flags. At 60 fps velocidad is about 2.67, so a 100 wide button reaches 125 in about 10
	/// frames and returns in about 10 more.
	/// </summary>
	void AnimarComponentes(int objetoAnimar){
		
		
		float velocidad = 160 * Time.deltaTime;
		float limiteTamanio = 1.25f;
		if(animacionIniciada[objetoAnimar] == true){
			if(estadoAnimacion[objetoAnimar] == estadosAnimaciones.aumentarTamanio && rectCompAnim_1[objetoAnimar].width < rectaTemporal[objetoAnimar].width * limiteTamanio){
				rectCompAnim_1[objetoAnimar] = new Rect(rectCompAnim_1[objetoAnimar].x - velocidad / 2,
				                                                 rectCompAnim_1[objetoAnimar].y - velocidad / 2,
				                                                 rectCompAnim_1[objetoAnimar].width + velocidad,
				                                                 rectCompAnim_1[objetoAnimar].height + velocidad);
				if(rectCompAnim_1[objetoAnimar].width >= rectaTemporal[objetoAnimar].width * limiteTamanio){
					estadoAnimacion[objetoAnimar] = estadosAnimaciones.disminuirTamanio;
				}
			}else if(estadoAnimacion[objetoAnimar] == estadosAnimaciones.disminuirTamanio && rectCompAnim_1[objetoAnimar].width > rectaTemporal[objetoAnimar].width){
				rectCompAnim_1[objetoAnimar] = new Rect(rectCompAnim_1[objetoAnimar].x + velocidad / 2,
				                                                 rectCompAnim_1[objetoAnimar].y + velocidad / 2,
				                                                 rectCompAnim_1[objetoAnimar].width - velocidad,
				                                                 rectCompAnim_1[objetoAnimar].height - velocidad);
				if(rectCompAnim_1[objetoAnimar].width <= rectaTemporal[objetoAnimar].width){
					estadoAnimacion[objetoAnimar] = estadosAnimaciones.aumentarTamanio;
					rectCompAnim_1[objetoAnimar] = rectaTemporal[objetoAnimar];
					animacionIniciada[objetoAnimar] = false;
					canAnimate[objetoAnimar] = false;
				}
			}
		}else if(animacionIniciada[objetoAnimar] == false){
			animacionIniciada[objetoAnimar] = true;		
			rectaTemporal[objetoAnimar] = rectCompAnim_1[objetoAnimar];		
		}
		
	}
}
