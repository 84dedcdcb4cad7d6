/*
 * Hands each camera's render of this water tile to a PlanarReflection and a WaterBase found on the
 * parent or, if there is no parent, on the tile itself, in edit mode as well.
 */
using UnityEngine;

[ExecuteInEditMode]
public class WaterTile : MonoBehaviour {
	public PlanarReflection reflection;
	public WaterBase waterBase;
	
	public void Start()
	{
		AcquireComponents();
	}
	
	void AcquireComponents ()
	{
		// References already assigned are kept; the lookup only fills empty ones.
		if (!reflection) {
            if (transform.parent){
				reflection = transform.parent.GetComponent<PlanarReflection>();
			}
			else {
				reflection = transform.GetComponent<PlanarReflection>();
			}
		}
		
		if (!waterBase) {
            if (transform.parent){
				waterBase = transform.parent.GetComponent<WaterBase>();
			}
			else{
				waterBase = transform.GetComponent<WaterBase>();
			}
		}	
	}
	
	
	public void OnWillRenderObject () {
		if (reflection)
			reflection.WaterTileBeingRendered (transform, Camera.current);

		if (waterBase)
			waterBase.WaterTileBeingRendered (transform, Camera.current);	
	}	
}
