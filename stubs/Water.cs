// Stand-ins for the water renderer's PlanarReflection and WaterBase, which can't be had here: they
// render nothing, keep the tile and camera they were last handed, and print a line when those change.
using UnityEngine;

public abstract class WaterRenderer : MonoBehaviour {

	public Transform tile;
	public Camera renderingCamera;
	
	public void WaterTileBeingRendered(Transform tr, Camera currentCam)
	{
		if(tr==tile && currentCam==renderingCamera)
			return;
		
		tile=tr;
		renderingCamera=currentCam;
		
		Debug.Log(GetType().Name+": tile "+tr.name+", camera "+currentCam.name);
	}
}

public class PlanarReflection : WaterRenderer { }

public class WaterBase : WaterRenderer { }
