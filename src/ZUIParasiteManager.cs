/*
 * Keeps one persistent manager, created on the first Add, that tracks every registered parasite.
 * Update walks the list backwards so removals skip no entries. It drops destroyed entries and
 * destroys parasites whose host or object is gone, or whose host went inactive with
 * KillWhenDeActive set.
 */
using System.Collections.Generic;
using UnityEngine;

[DisallowMultipleComponent]
public class ZUIParasiteManager : MonoBehaviour {
	private static ZUIParasiteManager instance = null;

	private List<ZUIParasite> parasiteList = new List<ZUIParasite>();

	void Awake() {
		// A second manager component removes itself so the static instance stays unique.
		if (instance != null) {
			DestroyImmediate(this);
			return;
		}
		instance = this;
	}

	private void AddParasite(ZUIParasite par) {
		parasiteList.Add(par);
	}

	/// <summary>
	/// Destroys the parasite object, not just the list entry; ZUIParasite's OnDestroy calls this
	/// through Kill.
	/// </summary>
	private void KillParasite(ZUIParasite par) {
		if (par != null) {
			parasiteList.Remove(par);
			Destroy(par.Parasite);
		}
	}
	
	// Update is called once per frame
	void Update () {
		for(int i=parasiteList.Count-1; i>=0; i--) {
			ZUIParasite par = parasiteList[i];
			if (par == null) {
				parasiteList.RemoveAt(i);
				continue;
			}
			// Entries with no host assigned yet are kept but skipped.
			if (par.IsInited() == false) {
				continue;
			}
			if (par.Parasitifer == null || par.Parasite == null) {
				Destroy(par.Parasite);
				parasiteList.RemoveAt(i);
				continue;
			}
			// A host gone inactive kills its parasite when asked to; else the parasite stays in the
			// list and follows the host below.
			if (par.Parasitifer.activeInHierarchy == false && par.KillWhenDeActive) {
				Destroy(par.Parasite);
				parasiteList.RemoveAt(i);
				continue;
			}
			// The parasite mirrors the host's activeInHierarchy, and once hidden it is returned
			// through Back when BackWhenDeActive is set.
			if (par.RelyActive) {
				if (par.Parasitifer.activeInHierarchy != par.Parasite.activeSelf) {
					par.Parasite.SetActive(par.Parasitifer.activeInHierarchy);
				}
				if (par.BackWhenDeActive && par.Parasite.activeSelf == false) {
					par.Back();
				}
			}
		}
	}

	public static void Add(ZUIParasite par) {
		if (instance == null) {
			GameObject go = new GameObject("[ZUIParasiteManager]");
			DontDestroyOnLoad(go);
			// AddComponent runs Awake at once, which sets instance before AddParasite below.
			go.AddComponent<ZUIParasiteManager>();
		}
		instance.AddParasite(par);
	}

	public static void Kill(ZUIParasite p) {
		if (instance == null) {
			return;
		}
		instance.KillParasite(p);
	}
}
