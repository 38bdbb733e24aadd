/*
 * Drives the menu end to end through the same scenes and typed commands as the program, then
 * checks the text lines that the stub engine prints. Servidor is an xUnit class fixture, so all
 * tests of the class share it. It serves the folder stubs/servidor over HTTP on a free loopback
 * port and kills the server when the class is done. Tests that need no server point ControlBD at
 * port 1, where the connection is refused. Each MenuTests instance gives PlayerPrefs its own
 * temporary file, which Menu fills with the test's starting data and Dispose deletes. Player, Time
 * and Screen are static, so each test loads its own scene, and the test that widens the screen
 * puts the width back in a finally block.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

// The game's server stand-in (stubs/servidor) on a free port of 127.0.0.1.
public class Servidor : IDisposable {
	public string direccion;
	Process proceso;

	public Servidor(){
		// Binding port 0 lets the system pick a free port; the listener is stopped again so python
		// can bind the same number.
		TcpListener libre = new TcpListener(IPAddress.Loopback,0);
		libre.Start();
		int puerto = ((IPEndPoint)libre.LocalEndpoint).Port;
		libre.Stop();
		string carpeta = Path.Combine(AppContext.BaseDirectory,"../../../../stubs/servidor");
		// Needs python3 on the path; the served folder is found four directories above the test
		// build's output directory.
		proceso = Process.Start(new ProcessStartInfo("python3","-m http.server " + puerto + " --bind 127.0.0.1 --directory " + carpeta){RedirectStandardOutput = true,RedirectStandardError = true});
		direccion = "http://127.0.0.1:" + puerto + "/";
		// Waits until the server accepts a connection: up to 100 tries 100 ms apart, about 10 s,
		// after which the tests go on regardless.
		for(int i = 0;i < 100;i++){
			try{
				new TcpClient("127.0.0.1",puerto).Dispose();
				break;
			}catch(SocketException){
				Thread.Sleep(100);
			}
		}
	}

	public void Dispose(){
		proceso.Kill();
	}
}

public class MenuTests : IClassFixture<Servidor>, IDisposable {
	/// <summary>
	/// Nothing listens on port 1 of loopback, so ControlBD's requests fail and the menu shows its
	/// no-connection state.
	/// </summary>
	const string SinServidor = "http://127.0.0.1:1/";
	/// <summary>
	/// A saved user name, so the menu opens without the first-start name window.
	/// </summary>
	const string Nombre = "nombreUsuario=Ana\n";
	string servidor;

	public MenuTests(Servidor s){
		servidor = s.direccion;
		// xUnit builds a new instance for each test, so each test gets its own temporary file and
		// never sees another test's saved data.
		PlayerPrefs.path = Path.GetTempFileName();
	}

	// Fresh saved data, then the menu scene as the start builds it.
	static string Menu(string guardado,string direccion = SinServidor){
		File.WriteAllText(PlayerPrefs.path,guardado);
		Escenas.Registrar(direccion);
		Player.Load("MenuPrincipal");
		// Ten frames pass before the test looks at the menu: 0.3 s at the fixed 1/32 s step is
		// 9.6, rounded to 10.
		return Escenas.Ejecutar("wait 0.3");
	}

	// Each test's saved data goes with it.
	public void Dispose(){
		File.Delete(PlayerPrefs.path);
	}

	[Fact]
	public void LogoCargaElMenuALosDosSegundos(){
		Escenas.Registrar(SinServidor);
		Player.Load("LogoZalreren");
		Assert.Contains("Screen.sleepTimeout -1",Player.Output());
		// wait 1.9 runs 61 frames (1.9 × 32 = 60.8) and wait 0.1 runs three more, so the level
		// change comes after frame 61 and by frame 64, 2 s after loading.
		Assert.DoesNotContain("LoadLevel",Escenas.Ejecutar("wait 1.9"));
		Assert.Contains("LoadLevel MenuPrincipal",Escenas.Ejecutar("wait 0.1"));
	}

	[Fact]
	public void PrimerInicioPideUnNombreYLoGuarda(){
		// No user name is saved, so the name window opens; the check line lets the stored best
		// score through, as the label after reloading shows.
		string salida = Menu("MejorPuntuacion=1500\nMejorPuntuacion_check=c8faa0210ac1c0dff31850776d4e4e57\n");
		Assert.Contains("label \"CONFIG\"",salida);
		Assert.DoesNotContain("botonPlay",salida);
		Assert.Contains("label \"CONFIG\"",Escenas.Ejecutar("tap 400 370"));
		// Of the 22 characters typed, the field keeps the first 15.
		Assert.Contains("field \"Ana Maria Lopez\"",Escenas.Ejecutar("type Ana Maria Lopez Garcia"));
		salida = Escenas.Ejecutar("tap 400 370");
		Assert.DoesNotContain("CONFIG",salida);
		Assert.Contains("texture botonPlay",salida);
		Assert.Contains("WWW " + SinServidor + "records0.txt?nombre=Ana%20Maria%20Lopez",salida);
		// Reloading reads the name back from the file, so the window stays shut and the label
		// shows the name and the score.
		Player.Load("MenuPrincipal");
		salida = Escenas.Ejecutar("wait 0.1");
		Assert.DoesNotContain("CONFIG",salida);
		Assert.Contains("label \"Ana Maria Lopez\\n1500\" 130,33",salida);
	}

	[Fact]
	public void PuntuacionEditadaSeLeeCero(){
		// The check line is the same one that lets 1500 through, so a changed value fails it and
		// reads 0.
		Assert.Contains("label \"Ana\\n0\"",Menu(Nombre + "MejorPuntuacion=9999\nMejorPuntuacion_check=c8faa0210ac1c0dff31850776d4e4e57\n"));
	}

	[Fact]
	public void IdiomaCambiaLasEtiquetasYSeRecuerda(){
		Menu(Nombre);
		Escenas.Ejecutar("tap 20 190");
		string salida = Escenas.Ejecutar("tap 550 270");
		Assert.Contains("label \"PARAM\"",salida);
		Assert.Contains("label \"JOUER\" 302,370",salida);
		Assert.Contains("label \"QUITTER\" 468,370",salida);
		Assert.Contains("label \"facile\" 120,382",Escenas.Ejecutar("tap 20 190"));
		// With the static language reset to 0, the French label after reloading can only come from
		// the saved choice.
		Traductor.idiomaNum = 0;
		Player.Load("MenuPrincipal");
		Assert.Contains("label \"moyen\" 310,382",Escenas.Ejecutar("wait 0.1"));
		Texture2D frances = new Texture2D();
		Assert.Same(frances,Traductor.traducir(new Texture2D(),new Texture2D(),new Texture2D(),frances,new Texture2D()));
	}

	[Fact]
	public void ConfiguracionAbreCierraYSale(){
		Assert.DoesNotContain("CONFIG",Menu(Nombre));
		Assert.Contains("label \"CONFIG\"",Escenas.Ejecutar("tap 20 190"));
		Assert.DoesNotContain("CONFIG",Escenas.Ejecutar("tap 20 190"));
		Escenas.Ejecutar("tap 20 190");
		Assert.Contains("Quit",Escenas.Ejecutar("tap 500 370"));
	}

	[Fact]
	public void SonidoPausaYReanudaEnPantallaEscalada(){
		Menu(Nombre);
		Assert.Contains("AudioListener.pause True",Escenas.Ejecutar("tap 20 110"));
		Screen.width = 1920;
		try{
			// Width 1920 gives a scale of 2: the 960×540 background draws at 1920×1080, and a tap
			// at 40,220 hits layout point 20,110, the sound button tapped earlier.
			Assert.Contains("texture fondoGeneral 0,0 1920x1080",Menu(Nombre));
			Assert.Contains("AudioListener.pause False",Escenas.Ejecutar("tap 40 220"));
		}finally{
			Screen.width = 960;
		}
	}

	[Fact]
	public void EnlacesAbrenLasPaginas(){
		Menu(Nombre);
		Assert.Contains("OpenURL http://www.studio.example/",Escenas.Ejecutar("tap 880 180"));
		Assert.Contains("OpenURL https://twitter.com/examplestudio",Escenas.Ejecutar("tap 880 100"));
		Assert.Contains("OpenURL https://www.facebook.com/examplestudio",Escenas.Ejecutar("tap 880 30"));
	}

	[Fact]
	public void AtrasSale(){
		Menu(Nombre);
		Assert.Contains("Quit",Escenas.Ejecutar("back"));
	}

	[Fact]
	public void DificultadSeGuardaYSeMarca(){
		Menu(Nombre);
		string salida = Escenas.Ejecutar("tap 320 400");
		Assert.Equal(1,PlayerPrefs.GetInt("DificultadSeleccionada"));
		Assert.Contains("texture dificultad 120,380",salida);
		Assert.Contains("texture dificultadElegida 310,380",salida);
		Assert.Contains("label \"Medium\" 310,382",salida);
	}

	[Fact]
	public void PlayCargaElNivelDeLaDificultad(){
		Menu(Nombre + "DificultadSeleccionada=2\n");
		Assert.Contains("Play SonidoStart",Escenas.Ejecutar("tap 140 470"));
		Assert.DoesNotContain("LoadLevel",Escenas.Ejecutar("wait 1.9"));
		// After the tap's two frames, 61 frames reach about 1.97 s with no load; six more pass 2
		// s, and the level for saved difficulty 2 loads.
		Assert.Contains("LoadLevel Game Level3 SCN Hard",Escenas.Ejecutar("wait 0.2"));

		Menu(Nombre + "DificultadSeleccionada=7\n");
		Escenas.Ejecutar("tap 140 470");
		// Difficulty 7 has no level, so nothing loads even after 3 s.
		Assert.DoesNotContain("LoadLevel",Escenas.Ejecutar("wait 3"));
	}

	[Fact]
	public void BotonesAbrenUnaVentanaYLaAniman(){
		Menu(Nombre);
		string salida = Escenas.Ejecutar("tap 290 470");
		Assert.Contains("Play SonidoMenu",salida);
		Assert.Contains("label \"RECORDS\"",salida);
		// The opened Records button first draws 15 px larger in width and height and stays centred
		// (280 − 7.5 = 272.5), then settles at its 100×60 rect at 280,460, that is 130 + 1 × 150.
		Assert.Contains("texture botonRecordsAbierto 272.5,452.5 115x75",Escenas.Ejecutar("wait 0.1"));
		Assert.Contains("texture botonRecordsAbierto 280,460 100x60",Escenas.Ejecutar("wait 1"));
		salida = Escenas.Ejecutar("tap 740 470");
		Assert.DoesNotContain("RECORDS",salida);
		Assert.Contains("label \"Select a difficulty",salida);
		Escenas.Ejecutar("wait 1");
		// A second tap on the same button closes its window and draws the closed texture again.
		salida = Escenas.Ejecutar("tap 740 470");
		Assert.DoesNotContain("Select a difficulty",salida);
		Assert.Contains("texture botonInfo 730,460",salida);
	}

	[Fact]
	public void RecordsMuestraLasTresListas(){
		Menu(Nombre,servidor);
		string salida = Escenas.Ejecutar("tap 290 470");
		Assert.Contains("label \"Laura\" 289,220",salida);
		Assert.Contains("label \"4200\" 610,220",salida);
		// The taps at 395,150 and 495,150 switch to the second and third lists, whose first names
		// sit at the same place as the first list's.
		Assert.Contains("label \"Pedro\" 289,220",Escenas.Ejecutar("tap 395 150"));
		salida = Escenas.Ejecutar("tap 495 150");
		Assert.Contains("label \"Carmen\" 289,220",salida);
		Assert.Contains("label \"9900\" 610,312",salida);
	}

	[Fact]
	public void SinServidorMuestraElEstado(){
		Menu(Nombre);
		Assert.Contains("label \"No connection\" 350,95",Escenas.Ejecutar("tap 290 470"));
		Assert.Contains("label \"No connection\" 350,60",Escenas.Ejecutar("tap 590 470"));
	}

	[Fact]
	public void MisionesTerminadasPrimeroConSuProgreso(){
		// The finished mission and the career counter are saved with check lines, and idiomaNum 1
		// picks the Spanish labels.
		Menu(Nombre + "idiomaNum=1\nmisionTerminada2=1\nmisionTerminada2_check=0448b19665a968b9c3f196dda93a0d11\n"
			+ "ContadorGlobal-tiposDeMisiones-1=40\nContadorGlobal-tiposDeMisiones-1_check=878e1b1a31acf1afa915ca19ca592db9\n");
		string salida = Escenas.Ejecutar("tap 440 470");
		Assert.Contains("label \"Carrera\" 374,107\n",salida);
		Assert.Contains("label \"Consigue 5000 puntos\" 374,143\n",salida);
		Assert.Contains("texture iconoPuntos 262,112 68x63\n",salida);
		// Unfinished missions follow the finished one at half opacity, each with its count over
		// its goal; the finished one shows no count.
		Assert.Contains("label \"Principiante\" 374,206 alpha 0.5",salida);
		Assert.Contains("label \"40/100\" 374,360 alpha 0.5",salida);
		Assert.Contains("label \"0/10\" 374,459 alpha 0.5",salida);
		Assert.DoesNotContain("/5000",salida);
		// A 50 px drag moves the list up by 50, from 143 to 93.
		Assert.Contains("label \"Consigue 5000 puntos\" 374,93\n",Escenas.Ejecutar("drag 50"));
	}

	[Fact]
	public void AplicacionesDelServidor(){
		Menu(Nombre + "idiomaNum=2\n",servidor);
		string salida = Escenas.Ejecutar("tap 590 470");
		Assert.Contains("label \"Moon Runner\" 344,219",salida);
		Assert.Contains("label \"Desvie das rochas do cinturao de asteroides\" 344,143",salida);
		Assert.Contains("texture app1.png 249,98 92x89",salida);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.studio.example.spacerocks",Escenas.Ejecutar("tap 260 110"));
		// A 99 px drag brings the second app to the first row's place, and a tap there opens that
		// app's store page.
		Assert.Contains("texture app2.png 249,98",Escenas.Ejecutar("drag 99"));
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.studio.example.moonrunner",Escenas.Ejecutar("tap 260 110"));
	}

	[Fact]
	public void FondoSeDesplazaYVuelve(){
		Escenas.Registrar(SinServidor);
		Player.Load("MenuPrincipal");
		// The stub shows the offset modulo 1, so after 12 s in all the value has wrapped and reads
		// lower than at 1 s.
		Assert.Contains("renderer Fondo offset 0.09,0",Escenas.Ejecutar("wait 1"));
		Assert.Contains("renderer Fondo offset 0.08,0",Escenas.Ejecutar("wait 11"));
	}
}
