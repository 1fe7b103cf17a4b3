/*
 * Loads every assigned SLanguageContent entry once on Awake, then removes this component.
 */
using UnityEngine;

public class LanguageContent : MonoBehaviour {

	public SLanguageContent[] mContents;

	// Use this for initialization
	void Awake () {
		if (mContents != null && mContents.Length > 0) {
			foreach(SLanguageContent lC in mContents) {
				lC.load();
			}
		}
		// Removes only this component, not its GameObject, even when mContents is empty.
		Object.Destroy (this);
	}
}
