using UnityEngine;

/// <summary>
/// Settings shared by the menu: the matrix that scales the layout, drawn for a screen 960 px wide,
/// to the real screen; the style that draws nothing, for the image buttons; and the drag that
/// scrolls the windows.
/// </summary>
public class ConfiguracionGeneral : MonoBehaviour {
	public static ConfiguracionGeneral instance;
	public static Matrix4x4 matrix;

	public GUIStyle estiloEnBlanco = new GUIStyle();

	void Awake(){
		instance = this;
		float escala = Screen.width / 960f;
		matrix = Matrix4x4.Scale(new Vector3(escala,escala,1));
	}

	/// <summary>
	/// Returns the scroll position moved by this frame's drag: a finger moving up shows the rows
	/// below.
	/// </summary>
	public Vector2 ControlVentana(Vector2 posicion){
		if(Input.touchCount > 0){
			posicion.y += Input.GetTouch(0).deltaPosition.y;
		}
		return posicion;
	}
}
