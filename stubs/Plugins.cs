// Stand-ins for the game's asset packages, which can't run here, with only the members that the
// scripts call: 2D Toolkit's text mesh, the Simple Waypoint System's mover of the escaping cars,
// the KGF map icon, and DOTween's namespace, which CollisionScript imports and doesn't use.
using UnityEngine;

/// <summary>2D Toolkit's text component: holds the text shown.</summary>
public class tk2dTextMesh : MonoBehaviour {
	public string text = "";
}

namespace SWS {
	/// <summary>
	/// The waypoint mover of an escaping car. No path is followed here: moving tells whether the car
	/// is still under way, and Stop() ends its movement.
	/// </summary>
	public class splineMove : MonoBehaviour {
		public bool moving = true;
		public void Stop () { moving = false; }
	}
}

/// <summary>A map icon: SetVisibility shows or hides it on the map.</summary>
public class KGFMapIcon : MonoBehaviour {
	public bool visible = true;
	public void SetVisibility (bool visible) { this.visible = visible; }
}

/// <summary>A type only, named by KGFIValidator.</summary>
public class KGFMessageList { }

namespace DG.Tweening { }
