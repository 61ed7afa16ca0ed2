/*
 * Swaps this object's material by camera distance: mtl_main within 79000 units, and beyond that
 * mtl_ghost, whose alpha fades linearly to 0 at 80000.
 */
using UnityEngine;

public class terrainSmoothAppearance : MonoBehaviour {
	public Material mtl_main;
	public Material mtl_ghost;
	Color ghostColor;
	public Transform mainCamera;
	float distanceToCamera;

	void Awake () {

	}

	// Use this for initialization
	void Start () {
		ghostColor = mtl_ghost.color;
		ghostColor.a = 0.1f;
		mtl_ghost.color = ghostColor;
	}
	
	// Update is called once per frame
	void Update () {
		distanceToCamera = Vector3.Distance (transform.position, mainCamera.position);

		if (distanceToCamera <= 79000 && renderer.sharedMaterial != mtl_main) {
			renderer.material = mtl_main;
		} else if (distanceToCamera >= 80000) {
			ghostColor.a = 0;
			mtl_ghost.color = ghostColor;
			renderer.material = mtl_ghost;
		} else if (distanceToCamera > 79000) {
			// Linear fade: at 79500 units alpha is (80000 - 79500) / 1000 = 0.5.
			ghostColor.a = (80000 - distanceToCamera) / 1000;
			mtl_ghost.color = ghostColor;
			renderer.material = mtl_ghost;
		}
	}
}
