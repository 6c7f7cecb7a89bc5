using UnityEngine;

namespace LorvaTor.ReporterModule
{
	/// <summary>
	/// Forwards Unity's per-frame OnGUI calls to the Reporter on this same GameObject.
	/// </summary>
	public class ReporterGUI : MonoBehaviour
	{
		//Main reporter class variable
		private Reporter reporter;

		//Use this for initialization
		void Awake()
		{
			// A Reporter component must be on this GameObject, because OnGUI uses it without a
			// null check.
			reporter = gameObject.GetComponent<Reporter>();
		}

		//OnGUI is called to draw anything on screen
		void OnGUI()
		{
			reporter.OnGUIDraw();
		}
	}
}
