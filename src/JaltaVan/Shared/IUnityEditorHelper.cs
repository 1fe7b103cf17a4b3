using UnityEngine;
using System;

namespace JaltaVan.Shared
{
	/// <summary>
	/// Editor services behind an interface; UnityEditorHelper implements it.
	/// </summary>
	public interface IUnityEditorHelper
	{
		void AddUpdateListener(Action listener);

		void RemoveUpdateListener(Action listener);

		bool IsPrefab(GameObject testObject);
	}
}
