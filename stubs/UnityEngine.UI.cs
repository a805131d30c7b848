// Stand-in for Unity's UI package and UnityEvent: plain data that the host draws as text.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events {
	public class UnityEvent {
		readonly List<Action> listeners = new List<Action>();
		public void AddListener(Action call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke() { foreach (Action call in listeners.ToList()) call(); }
	}
}

namespace UnityEngine.UI {
	public class Text : MonoBehaviour { public string text = ""; }
	public class Image : MonoBehaviour { public Sprite sprite; }
	public class Slider : MonoBehaviour { public float value; }
	public class Button : MonoBehaviour { public Events.UnityEvent onClick = new Events.UnityEvent(); }
}
