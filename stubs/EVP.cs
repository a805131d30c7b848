// Stand-in for the vehicle physics package: the fields these scripts set. Physics is not rebuilt:
// the host moves the car.
using UnityEngine;

namespace EVP {
	public class VehicleCameraController : MonoBehaviour { public Transform target; }
	public class RigidbodyPause : MonoBehaviour { public bool pause; }
}
