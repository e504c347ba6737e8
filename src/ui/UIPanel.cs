/*
 * A UIBase that adds nothing; panels share its showing and hiding.
 */
using UnityEngine;

namespace fentarix.flying.ui
{
	public class UIPanel : UIBase
	{
	}
}
