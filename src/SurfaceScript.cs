/*
 * Copies an opaque or alpha material from Resources, picked by the parent MarkerScript's
 * objectScript.materialType (0 is opaque), then sets its alpha to surfaceOpacity and assigns the
 * copy, leaving the loaded asset unchanged.
 */
using UnityEngine;

public class SurfaceScript : MonoBehaviour {

		void Start () {
				Material surfaceMat;
				if (transform.parent.GetComponent<MarkerScript>().objectScript.materialType == 0) {
						surfaceMat = Instantiate (Resources.Load ("surfaceMaterial", typeof(Material))) as Material;
				} else {
						surfaceMat = Instantiate (Resources.Load ("surfaceAlphaMaterial", typeof(Material))) as Material;
				}
				var color = surfaceMat.color;
				color.a = transform.parent.GetComponent<MarkerScript>().objectScript.surfaceOpacity;
				surfaceMat.color = color;
				gameObject.GetComponent<MeshRenderer>().sharedMaterial = surfaceMat;
		}
}
