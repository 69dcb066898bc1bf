using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Takes the player's touches as typed commands, runs the frame loop and tells what the screen
/// would: frames N, pointer X Y, press, release, tap NAME, drag NAME DY, focus off|on, show NAME.
/// </summary>
public class Host {
	public GameController game;

	public Host(string saveFolder){
		game = Scene.Build (saveFolder);
		//the pointer starts at the centre of the screen
		Input.mousePosition = new Vector3 (Screen.width / 2, Screen.height / 2, 0f);
	}

	/// <summary>
	/// Carries out one command line and returns what it prints, the status line last. A tap reaches
	/// an enabled button that is at least partly on the screen (within 200 pixels of it).
	/// </summary>
	public string Command(string line){
		string[] words = line.Trim ().Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length > 1 ? words[1] : "";
		StringBuilder output = new StringBuilder ();
		switch (words.Length > 0 ? words[0] : "") {
		case "frames":
			for (int i = int.Parse (argument); i > 0; i--) {
				Engine.Frame ();
			}
			break;
		case "pointer":
			float[] xy = argument.Split (' ').Select (w => float.Parse (w, CultureInfo.InvariantCulture)).ToArray ();
			Input.mousePosition = new Vector3 (xy[0], xy[1], 0f);
			break;
		case "press":
		case "release":
			Input.mouseHeld = words[0] == "press";
			break;
		case "tap":
			Button button = find (argument)?.GetComponentsInChildren<Button> ().FirstOrDefault ();
			Vector3 at = button != null ? button.transform.position : Vector3.zero;
			if (button != null && button.enabled && at.x > -200f && at.x < Screen.width + 200f && at.y > -200f && at.y < Screen.height + 200f) {
				button.onClick.Invoke ();
			} else {
				output.AppendLine (argument + ": nothing to tap");
			}
			break;
		case "drag":
			int cut = argument.LastIndexOf (' ');
			GameObject dragged = cut > 0 ? find (argument.Substring (0, cut)) : null;
			if (dragged == null) {
				output.AppendLine (argument + ": nothing to drag");
				break;
			}
			PointerEventData data = new PointerEventData { delta = new Vector2 (0f, float.Parse (argument.Substring (cut + 1), CultureInfo.InvariantCulture)) };
			Array.ForEach (dragged.GetComponents<IBeginDragHandler> (), h => h.OnBeginDrag (data));
			Array.ForEach (dragged.GetComponents<IDragHandler> (), h => h.OnDrag (data));
			Array.ForEach (dragged.GetComponents<IEndDragHandler> (), h => h.OnEndDrag (data));
			break;
		case "focus":
			Engine.Focus (argument == "on");
			break;
		case "show":
			GameObject shown = find (argument);
			if (shown == null) {
				output.AppendLine (argument + ": not in the scene");
			} else {
				show (shown.transform, output, "");
			}
			break;
		default:
			output.AppendLine ("commands: frames N, pointer X Y, press, release, tap NAME, drag NAME DY, focus off|on, show NAME, quit");
			break;
		}
		output.Append (status ());
		return output.ToString ();
	}

	public string status(){
		CorgiController[] corgis = UnityEngine.Object.FindObjectsOfType<CorgiController> ();
		return "menu " + game.menuState + " | score " + game.scoreTotal + " | high " + game.highScoreTotal + " | coins " + game.coinTotal
			+ " | x" + game.multiplierTotal + " | treats " + game.treatTotal + " | balls " + game.ballTotal + " | clocks " + game.clockTotal
			+ " | corgis " + corgis.Count (c => !c.isDead) + "/40 | lastUnlock " + game.lastUnlock + " | timeScale " + Time.timeScale;
	}

	/// <summary>
	/// The scene object so named, or else the shop row whose ButtonText reads the name.
	/// </summary>
	public static GameObject find(string name){
		return Engine.Find (name) ?? UnityEngine.Object.FindObjectsOfType<Text> ()
			.FirstOrDefault (t => t.gameObject.name == "ButtonText" && t.text == name && t.transform.parent.GetComponent<Button> () != null)?.transform.parent.gameObject;
	}

	// Children are listed when they or theirs carry a text or an image.
	static void show(Transform t, StringBuilder output, string indent){
		if (indent.Length > 0 && t.gameObject.GetComponentsInChildren<Graphic> ().Length == 0) {
			return;
		}
		output.Append (indent + t.gameObject.name + " at " + t.position);
		if (t is RectTransform rect) {
			output.Append (" anchored " + rect.anchoredPosition);
		}
		foreach (Graphic g in t.gameObject.GetComponents<Graphic> ()) {
			output.Append (g is Text text ? " text \"" + text.text.Replace ("\n", "\\n") + "\"" : " sprite " + (g as Image).sprite);
			output.Append ((g.enabled ? "" : " (hidden)") + (g.targetAlpha < 1f ? " (faded)" : ""));
		}
		output.AppendLine ();
		for (int i = 0; i < t.childCount; i++) {
			show (t.GetChild (i), output, indent + "  ");
		}
	}
}
