/*
 * Looks up the scene's SoundController and VehicleCamera once in Start and stores them in private
 * fields.
 */
using UnityEngine;

public class VehicleSettings : MonoBehaviour {
	SoundController soundController;
	VehicleCamera vehicleCamera;
	void Start () {
		soundController = FindObjectOfType<SoundController>();
		vehicleCamera = FindObjectOfType<VehicleCamera>();
	}
}
