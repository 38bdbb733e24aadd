using UnityEngine;
using System.Collections;

/// <summary>
/// Records and apps from the game's server. Each list is text with one entry per line, the last
/// line ending it too; the fields of an entry are split by separadorDatos. Records: name and best
/// score. Apps: name, five descriptions in the order of Traductor.idiomas, image address (under
/// direccion) and link.
/// </summary>
public class ControlBD : MonoBehaviour {
	public static ControlBD instance;

	public string direccion = "http://www.studio.example/";
	public char separadorDatos = '|';
	public string estadoBDAplicaciones;

	/// <summary>
	/// Day, month and total records.
	/// </summary>
	public string[][] resultados;
	public string[] appsRec = new string[0];
	public Texture2D[] imgApps = new Texture2D[0];

	void Awake(){
		instance = this;
	}

	void Start(){
		ReloadBD();
	}

	public void ReloadBD(){
		StartCoroutine(CargarDatos());
	}

	IEnumerator CargarDatos(){
		estadoBDAplicaciones = Traductor.traducir("Loading...","Cargando...","Carregando...","Chargement...","Caricamento...");
		resultados = new string[3][];
		string nombre = System.Uri.EscapeDataString(PlayerPrefs.GetString("nombreUsuario"));
		for(int i = 0;i < 4;i++){
			WWW listaWWW = new WWW(direccion + (i < 3 ? "records" + i : "apps") + ".txt?nombre=" + nombre);
			yield return listaWWW;
			if(listaWWW.error != null){
				estadoBDAplicaciones = Traductor.traducir("No connection","Sin conexion","Sem conexao","Pas de connexion","Nessuna connessione");
				yield break;
			}
			if(i < 3){
				resultados[i] = listaWWW.text.Split('\n');
			}else{
				appsRec = listaWWW.text.Split('\n');
				imgApps = new Texture2D[appsRec.Length];
			}
		}
		for(int i = 0;i < appsRec.Length - 1;i++){
			WWW imagenWWW = new WWW(direccion + appsRec[i].Split(separadorDatos)[6]);
			yield return imagenWWW;
			imgApps[i] = imagenWWW.texture;
		}
	}
}
