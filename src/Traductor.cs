/*
 * Keeps the selected language as a static index, which is saved in PlayerPrefs and used to pick
 * one of several per-language values.
 */
using UnityEngine;

public class Traductor : MonoBehaviour {

	/// <summary>
	/// This order fixes the order of the arguments passed to traducir throughout the program.
	/// </summary>
	public enum idiomas{
		ingles,
		espaniol,
		portugues,
		frances,
		italiano
	}

	public static int idiomaNum = 0;

	void Awake(){
		idiomaNum = PlayerPrefs.GetInt("idiomaNum");
	}
	
	/// <summary>
	/// Returns the argument at the current language index, which defaults to English when nothing
	/// has been saved.
	/// </summary>
	public static string traducir(params string[] languageString){
		return languageString[idiomaNum];
	}
	public static Texture2D traducir(params Texture2D[] languageTexture){
		return languageTexture[idiomaNum];		
	}

	public static void ActualizarIdiomaNum(){
		idiomaNum = PlayerPrefs.GetInt("idiomaNum");
	}
	/// <summary>
	/// Saves the new index and then reloads it, so idiomaNum always matches the saved value.
	/// </summary>
	public static void ActualizarIdiomaNum(int idiomaNumero){
		PlayerPrefs.SetInt("idiomaNum",idiomaNumero);
		ActualizarIdiomaNum();
	}
}
