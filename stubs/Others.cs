// Stand-ins for smaller outside libraries: Fungus (namespace only), AVPro Video's MediaPlayer,
// Line2D's renderer and 2DxFX's outline effect.
using System.Collections.Generic;
using UnityEngine;

namespace Fungus {
	// Scripts import this namespace but use nothing from it; a namespace needs a type to be seen
	// from another assembly.
	class Placeholder { }
}

namespace RenderHeads.Media.AVProVideo {
	public class MediaPlayer : MonoBehaviour {
		public void Play () {
			Engine.Print("video", "play");
		}

		public void CloseVideo () {
			Engine.Print("video", "close");
		}
	}
}

namespace Line2D {
	public class Line2DPoint {
		public Vector3 pos;
		public float width;
	}

	public class Line2DRenderer : MonoBehaviour {
		public List<Line2DPoint> points = new List<Line2DPoint>();

		// Would rebuild the line's mesh from points; there is no mesh here.
		public void Apply () {
		}
	}
}

// Outline effect added to a sprite while it is dragged; only its presence matters.
public class _2dxFX_Outline : MonoBehaviour {
}
