using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The popup on "PopupPanel": shows its window with the given elements, with yes and no (kind 1)
/// or ok (kind 0). Yes runs the caller's callback; each of the buttons closes the popup.
/// </summary>
public class PopupHandler : MonoBehaviour {

	/// <summary>
	/// One element of the popup, made under the window by create_text.
	/// </summary>
	public class PopupElem {
		public GameObject obj;

		public PopupElem (GameObject obj) {
			this.obj = obj;
		}
	}

	/// <summary>
	/// The window, hidden while no popup is shown; PopupPanel itself stays active so that it can be
	/// found by name.
	/// </summary>
	public GameObject window;
	public GameObject yes;
	public GameObject no;
	public GameObject ok;
	/// <summary>
	/// Width and height of the window, in pixels.
	/// </summary>
	public Vector2 size;
	private List<PopupElem> elems;
	private toExecuteIfYes onYes;

	public PopupElem create_text (string text, int fontSize, Vector3 pos) {
		GameObject obj = new GameObject ("popup_text");
		obj.transform.SetParent (window.transform, false);
		obj.transform.localPosition = pos;
		Text t = obj.AddComponent<Text> ();
		t.text = text;
		t.fontSize = fontSize;
		return new PopupElem (obj);
	}

	public void popupCall (List<PopupElem> elems, int width, int height, int kind, toExecuteIfYes onYes) {
		this.elems = elems;
		this.onYes = onYes;
		size = new Vector2 (width, height);
		yes.SetActive (kind == 1);
		no.SetActive (kind == 1);
		ok.SetActive (kind == 0);
		window.SetActive (true);
	}

	/// <summary>
	/// The yes button: closes the popup, then runs the callback.
	/// </summary>
	public void yes_button () {
		toExecuteIfYes todo = onYes;
		close ();
		if (todo != null) {
			todo ();
		}
	}

	/// <summary>
	/// The no and ok buttons.
	/// </summary>
	public void close () {
		foreach (PopupElem elem in elems) {
			Destroy (elem.obj);
		}
		elems = null;
		onYes = null;
		window.SetActive (false);
	}
}
