// Stand-in for the NGUI widgets of the HUD.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
	public Color color;
}

public class UIPanel : MonoBehaviour {
}

public class UISlider : MonoBehaviour {
}
