#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;

namespace JaltaVan
{
	[ExecuteInEditMode]
	public class AmbientLightAdjuster : MonoBehaviour 
	{
		public Color ambientLightColor = Color.red;
		
		void Update()
		{
			RenderSettings.ambientLight = ambientLightColor;
		}
	}
}
