// The game's two scenes, built in code in place of the Unity editor's scene files, with blank
// placeholder art; and the typed commands that give them input. The tests build them the same way.
using System;
using System.Globalization;
using UnityEngine;

public static class Escenas {
	static Texture2D Textura(string nombre){
		return new Texture2D{name = nombre};
	}

	public static void Registrar(string servidor){
		Player.scenes["LogoZalreren"] = () => new GameObject("Logo").AddComponent<LogoZalreren>();
		Player.scenes["MenuPrincipal"] = () => {
			new GameObject("SonidoMenu").AddComponent<AudioSource>();
			new GameObject("SonidoStart").AddComponent<AudioSource>();
			new GameObject("Traductor").AddComponent<Traductor>();
			new GameObject("ConfiguracionGeneral").AddComponent<ConfiguracionGeneral>();
			new GameObject("Cargando").AddComponent<Cargando>();
			ControlBD bd = new GameObject("ControlBD").AddComponent<ControlBD>();
			if(servidor != null){
				bd.direccion = servidor;
			}
			new GameObject("ControlMisiones").AddComponent<ControlMisiones>().iconosMisiones = new Texture2D[]{Textura("iconoPartidas"),Textura("iconoEnemigos"),Textura("iconoPuntos")};
			GameObject fondo = new GameObject("Fondo");
			fondo.AddComponent<Renderer>();
			fondo.AddComponent<Scroll>();

			InterfazPrincipal menu = new GameObject("InterfazPrincipal").AddComponent<InterfazPrincipal>();
			menu.textCompPrinc = new Texture2D[]{Textura("fondoGeneral"),Textura("ventanaTipo1"),Textura("ventanaTipo2"),Textura("ventanaTipo3")};
			menu.rectCompPrinc = new Rect[]{new Rect(0,0,960,540),new Rect(260,70,440,370),new Rect(240,30,480,420),new Rect(140,60,680,380)};
			// Play, Records, Missions, Apps and Info along the bottom, clear of the buttons that
			// InterfazPrincipal draws at fixed places.
			string[] nombres = {"Play","Records","Missions","Apps","Info"};
			InterfazPrincipal.compPrinc[] ventanas = {InterfazPrincipal.compPrinc.fondoGeneral,InterfazPrincipal.compPrinc.ventanaTipo1,InterfazPrincipal.compPrinc.ventanaTipo2,InterfazPrincipal.compPrinc.ventanaTipo2,InterfazPrincipal.compPrinc.ventanaTipo1};
			menu.rectCompAnim_1 = new Rect[5];
			menu.botones = new InterfazPrincipal.Botones[5];
			for(int i = 0;i < 5;i++){
				menu.rectCompAnim_1[i] = new Rect(130 + i * 150,460,100,60);
				menu.botones[i] = new InterfazPrincipal.Botones{name = nombres[i],textBoton = new Texture2D[]{Textura("boton" + nombres[i]),Textura("boton" + nombres[i] + "Abierto")},tipoDeVentana = ventanas[i]};
			}
			menu.botonesImg2 = new Texture2D[]{Textura("dificultad"),Textura("dificultadElegida")};
			menu.menuRecord = new Texture2D[]{Textura("recordsDia"),Textura("recordsMes"),Textura("recordsTotal")};
			menu.rectaVentana = new Rect(250,100,460,340);
			menu.fondoCont1 = Textura("filaApp");
			menu.fondoCont2 = Textura("filaMision");
			menu.skinGeneral = new GUISkin();
		};
	}

	/// <summary>
	/// tap X Y, type TEXT, back and drag DY give one frame that input, then one more frame passes;
	/// wait SECONDS lets that much game time pass.
	/// </summary>
	public static string Ejecutar(string linea){
		string[] partes = linea.Trim().Split(' ');
		int cuadros = 2;
		try{
			switch(partes[0]){
				case "tap":
					Player.tap = new Vector2(Numero(partes[1]),Numero(partes[2]));
					break;
				case "type":
					Player.typed = linea.Trim().Substring(4).Trim();
					break;
				case "back":
					Player.back = true;
					break;
				case "drag":
					Player.drag = Numero(partes[1]);
					break;
				case "wait":
					cuadros = Math.Max(1,(int)Math.Round(Numero(partes[1]) / Time.deltaTime));
					break;
				default:
					throw new FormatException();
			}
		}catch(Exception){
			return "commands: tap X Y, type TEXT, back, drag DY, wait SECONDS\n";
		}
		for(int i = 0;i < cuadros;i++){
			Player.Frame();
		}
		return Player.Output();
	}

	static float Numero(string texto){
		return float.Parse(texto,CultureInfo.InvariantCulture);
	}
}
