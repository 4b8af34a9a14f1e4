// Replacement for the uCPf colour picker asset, which can't be had: Show sets the picker to a colour.
// Its change event is wired in the scene to ColorEditManager.ColorChange; in the stand-in player a typed line plays it.
using UnityEngine;

namespace uCPf
{
	public class ColorPicker : MonoBehaviour
	{
		public Color color;

		public void Show(Color color)
		{
			this.color = color;
			gameObject.SetActive(true);
		}
	}
}
