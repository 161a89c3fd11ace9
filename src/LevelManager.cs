using UnityEngine;

/// <summary>
/// Picks the level chosen in the menu and dresses the player car in the vehicle and colour chosen
/// on the vehicle selection screen. Runs in Awake, before UIManager.Start reads currlevel.
/// </summary>
public class LevelManager : MonoBehaviour
{
	#region PUBLICVARIABLES
	public Level[] levelList;
	[HideInInspector]
	public Level currlevel;
	public GameObject[] vehicleList;
	public MeshRenderer[] vehicleBodyList;
	public Material[] vehicleColorList;
	#endregion

	void Awake()
	{
		for (int i = 0; i < levelList.Length; i++) {
			levelList[i].gameObject.SetActive(i == UIController.SelectedLevel - 1);
		}
		currlevel = levelList[UIController.SelectedLevel - 1];

		int vehicle = PlayerPrefs.GetInt("SelectedVehicle");
		for (int i = 0; i < vehicleList.Length; i++) {
			vehicleList[i].SetActive(i == vehicle);
		}
		vehicleBodyList[vehicle].material = vehicleColorList[PlayerPrefs.GetInt("SelectedVehicleColor")];
	}
}
