using UnityEngine;

[System.Serializable]
public class CameraMove : MonoBehaviour {

	Transform target;
	public Transform deadPoint;
	public float cameraVelocity;

	// Use this for initialization
	void Start () {

		target = GameObject.Find("Player").transform;
		// The speed is sampled once here, so the camera keeps the player's starting forward speed
		// and later player speed changes do not reach it.
		cameraVelocity = target.rigidbody.velocity.z;

	}
	
	// Update is called once per frame
	void Update () {

		// Only z is overwritten each frame; x and y keep whatever velocity the camera body already
		// has.
		Vector3 velocity = rigidbody.velocity;
		velocity.z = cameraVelocity;
		rigidbody.velocity = velocity;

	}

	void FixedUpdate () {

	}

	void OnGUI () {

	}

}
