using UnityEngine;

/// <summary>
/// Loads the game's levels from the menu.
/// </summary>
public class Cargando : MonoBehaviour {
	public static Cargando instance;

	void Awake(){
		instance = this;
	}

	public void cargarEscena(string nombreEscena){
		Application.LoadLevel(nombreEscena);
	}
}
