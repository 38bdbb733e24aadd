using UnityEngine;

/// <summary>
/// Principiante missions are done in one game; the others count over all games, the count kept
/// under "ContadorGlobal-tiposDeMisiones-" + the mission's index.
/// </summary>
public enum tiempoMisiones{
	principiante,
	acumulativa
}

/// <summary>
/// The game's missions; finished ones are saved as "misionTerminada" + index = 1.
/// </summary>
public class ControlMisiones : MonoBehaviour {
	public static ControlMisiones instance;

	[System.Serializable]
	public class Misiones{
		public tiempoMisiones tiempoDeMision;
		/// <summary>
		/// In the order of Traductor.idiomas.
		/// </summary>
		public string[] descripcionMision;
		public int objetivoAlcanzar;
		public tiposDeMisiones tipoDeMision;
	}

	/// <summary>
	/// Index into iconosMisiones.
	/// </summary>
	public enum tiposDeMisiones{
		partidas,
		enemigos,
		puntos
	}

	public Misiones[] misiones = new Misiones[]{
		new Misiones{tiempoDeMision = tiempoMisiones.principiante,tipoDeMision = tiposDeMisiones.partidas,objetivoAlcanzar = 1,
			descripcionMision = new string[]{"Play your first game","Juega tu primera partida","Jogue sua primeira partida","Jouez votre premiere partie","Gioca la tua prima partita"}},
		new Misiones{tiempoDeMision = tiempoMisiones.acumulativa,tipoDeMision = tiposDeMisiones.enemigos,objetivoAlcanzar = 100,
			descripcionMision = new string[]{"Destroy 100 enemies","Destruye 100 enemigos","Destrua 100 inimigos","Detruisez 100 ennemis","Distruggi 100 nemici"}},
		new Misiones{tiempoDeMision = tiempoMisiones.acumulativa,tipoDeMision = tiposDeMisiones.puntos,objetivoAlcanzar = 5000,
			descripcionMision = new string[]{"Score 5000 points","Consigue 5000 puntos","Marque 5000 pontos","Marquez 5000 points","Segna 5000 punti"}},
		new Misiones{tiempoDeMision = tiempoMisiones.acumulativa,tipoDeMision = tiposDeMisiones.partidas,objetivoAlcanzar = 10,
			descripcionMision = new string[]{"Play 10 games","Juega 10 partidas","Jogue 10 partidas","Jouez 10 parties","Gioca 10 partite"}}
	};

	/// <summary>
	/// Two labels per language, in the order of Traductor.idiomas, then of tiempoMisiones.
	/// </summary>
	public string[] tiposMisionesText = new string[]{"Beginner","Career","Principiante","Carrera","Iniciante","Carreira","Debutant","Carriere","Principiante","Carriera"};

	public Texture2D[] iconosMisiones;

	void Awake(){
		instance = this;
	}
}
