// Stand-in for Unity's UI: a text, an image and a button whose onClick the host runs for a click.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour {}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public Action onClick;
	}
}
