using UnityEngine;

/// <summary>
/// Splash screen: shows for TiempoEstancia seconds, then loads the main menu.
/// </summary>
public class LogoZalreren : MonoBehaviour {
	float ContadorSaltar;
	public float TiempoEstancia = 2;

	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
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
