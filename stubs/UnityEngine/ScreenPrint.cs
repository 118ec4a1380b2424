// Stand-in for the Unity engine's renderer: instead of drawing a frame it prints what the frame
// shows: the IMGUI controls, GUITexts, GUITextures, text meshes and 3D objects, and what plays.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace UnityEngine
{
	public static partial class Engine
	{
		/// <summary>Rects are in pixels with y down from the top, as a click takes them.</summary>
		static string Flip(Rect r)
		{
			return new Rect(r.x, Screen.height - r.y - r.height, r.width, r.height).ToString();
		}

		static string At(Vector3 p)
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", p.x, p.y, p.z);
		}

		static bool Clickable(GameObject go)
		{
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
				foreach (string m in new[] { "OnMouseDown", "OnMouseDrag", "OnMouseUp" })
					if (b.GetType().GetMethod(m, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic) != null)
						return true;
			return false;
		}

		public static string Show()
		{
			var s = new StringBuilder();
			s.AppendLine("scene " + Scene + ", screen " + Screen.width + "x" + Screen.height + ", frame " + frame
				+ string.Format(CultureInfo.InvariantCulture, ", {0:0.00} s", time));
			foreach (string control in GUI.Drawn) s.AppendLine("  " + control);
			var shapes = new List<(string name, string line)>();
			var counts = new Dictionary<string, int>();
			foreach (GameObject go in objects)
			{
				if (!go.activeInHierarchy) continue;
				var anim = go.animation != null && go.animation.enabled ? go.animation.Describe() : "";
				if (anim != "") anim = " anim " + anim;
				foreach (Component c in go.components)
				{
					if (c is GUITexture t && t.enabled)
						s.AppendLine("  GUITexture " + Flip(t.ScreenRect()) + " " + (t.texture == null ? "(none)" : t.texture.name) + anim);
					else if (c is GUIText g && g.enabled && g.text != "")
						s.AppendLine("  GUIText " + Flip(g.ScreenRect()) + " \"" + g.text.Replace("\n", "\\n") + "\" " + g.material.color);
					else if (c is TextMesh m && m.text != "")
						s.AppendLine("  TextMesh " + At(go.transform.position) + " \"" + m.text + "\"");
				}
				bool click = go.collider != null && Clickable(go);
				if (!click && (go.renderer == null || !go.renderer.enabled)) continue;
				string line = go.name + " at " + At(go.transform.position) + anim;
				Camera cam = Camera.main;
				if (click && cam != null)
				{
					go.collider.Bounds(out Vector3 min, out Vector3 max);
					Vector3 o = cam.transform.position;
					line += " click " + Flip(new Rect(min.x - o.x, min.y - o.y, max.x - min.x, max.y - min.y));
				}
				if (!click) counts[go.name] = counts.TryGetValue(go.name, out int n) ? n + 1 : 1;
				shapes.Add((go.name, line));
			}
			// Many objects of one name are counted, not listed, unless they take clicks.
			var listed = new HashSet<string>();
			foreach (var (name, line) in shapes)
			{
				if (!counts.ContainsKey(name) || counts[name] <= 10) s.AppendLine("  3D " + line);
				else if (listed.Add(name)) s.AppendLine("  3D " + name + " x" + counts[name]);
			}
			foreach (GameObject go in objects)
				foreach (AudioSource a in go.GetComponents<AudioSource>())
					if (a.isPlaying)
						s.AppendLine(string.Format(CultureInfo.InvariantCulture, "  plays {0} {1}{2} volume {3:0.00}", go.name, a.clip.name, a.loop ? " (loop)" : "", a.volume));
			return s.ToString();
		}
	}
}
