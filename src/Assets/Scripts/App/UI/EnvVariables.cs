/*
 * Static fields shared by all code: an integer counter starting at zero and a UIPanel list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JalriTo.UI
{
	public class EnvVariables
	{
		public static int ModalLevel = 0;
		public static List<UIPanel> PanelStack = new List<UIPanel>();
	}
}
