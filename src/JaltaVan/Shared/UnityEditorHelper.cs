#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
using System;

namespace JaltaVan.Shared
{
	public class UnityEditorHelper : IUnityEditorHelper
	{
		Action listeners = () => { return; };

		public void AddUpdateListener(Action listener)
		{
		}

		public void RemoveUpdateListener(Action listener)
		{
		}
		
		void Update()
		{
			listeners();
		}
		
		public bool IsPrefab(GameObject testObject)
		{
			return false;
		}
	}
}
