using UnityEngine;

/// <summary>
/// Splash screen: shows for TiempoEstancia seconds, then loads the main menu.
/// </summary>
public class LogoZalreren : MonoBehaviour {
	float ContadorSaltar;
	public float TiempoEstancia = 2;

	// Use this for initialization
	void Start () {
		// -1 is SleepTimeout.NeverSleep, keeping the screen on.
		Screen.sleepTimeout = -1;
	}
	
	// Update is called once per frame
	void Update () {
		ContadorSaltar += Time.deltaTime;
		if(ContadorSaltar >= TiempoEstancia){
			Application.LoadLevel("MenuPrincipal");
		}
	}

	void ConfiguracionInicial(){
	}

	void GenerarEventos(){
	}
}
