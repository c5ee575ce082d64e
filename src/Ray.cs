/*
 * Stretches this object along local z as a beam: each frame it casts backward up to 150 units, and
 * a hit on Walls sets z scale to half the distance, 20 for 40.
 */
using UnityEngine;

[System.Serializable]
public class Ray : MonoBehaviour {
	
	private RaycastHit Rayhit;
	private int rayCastLength;
	
	public Ray(){
		rayCastLength = 150;
	}

	public virtual void Start () {
		transform.localScale = new Vector3(1,1,100);
	}

	// Update is called once per frame
	public virtual void Update () {
		Vector3 _direction = -transform.forward;
		if(Physics.Raycast(transform.position,_direction,out Rayhit,rayCastLength)){
			if(Rayhit.transform.tag == "Walls"){
				transform.localScale = new Vector3(1,1,Rayhit.distance*0.5f);
			}
		}
		else{
			// No hit restores 100; a hit not tagged Walls keeps the last scale.
			transform.localScale = new Vector3(1,1,100);
		}
	}
}
