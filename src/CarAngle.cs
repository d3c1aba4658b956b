/*
 * Each frame, casts a ray up to 50 units along the object's local up axis and, on any hit, turns
 * the parent one degree on x and z.
 */
using UnityEngine;

public class CarAngle : MonoBehaviour {
	RaycastHit hit;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 fwd=transform.TransformDirection(Vector3.up);
		if (Physics.Raycast(transform.position,fwd,out hit,50)){
			
			Debug.Log(hit.transform.gameObject.tag);
			if(hit.collider.tag=="Ground"){
			// A Ground hit also reaches the rotation below, so the parent turns twice per frame.
			gameObject.transform.parent.Rotate(1,0,1);	
			}
			
			gameObject.transform.parent.Rotate(1,0,1);

			}
		    Debug.DrawRay(transform.position,fwd,Color.yellow);
		
	      }
}
