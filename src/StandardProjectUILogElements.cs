/*
 * Spawns the log icon for one standard project. The enum value picks one of seven serialized
 * prefabs, and the chosen prefab is instantiated through the pooling extension under
 * ElementContainer.
 */
using UnityEngine;

using LorvaTor;
using LorvaTor.Pooling;

public class StandardProjectUILogElements : MonoBehaviour
{
	#region VARIABLES
	[Header("References")]
	[SerializeField]
	Transform ElementContainer = null;

	[Header("Standard Projects UI Prefabs")]
	[SerializeField]
	GameObject SellPatentPrefab = null;

	[SerializeField]
	GameObject PowerPlantPrefab = null;

	[SerializeField]
	GameObject AsteroidPrefab = null;

	[SerializeField]
	GameObject AquiferUIPrefab = null;

	[SerializeField]
	GameObject GreeneryUIPrefab = null;

	[SerializeField]
	GameObject CityUIPrefab = null;

	[SerializeField]
	GameObject BufferGasUIPrefab = null;

	#endregion

	#region METHODS
	public void ShowStandardProjectUIElement(EStandardProject aStandardProject)
	{
		GameObject aPrefabRef = null;
		switch (aStandardProject)
		{
			case EStandardProject.SellPatents: aPrefabRef = SellPatentPrefab; break;
			case EStandardProject.PowerPlant: aPrefabRef = PowerPlantPrefab; break;
			case EStandardProject.Asteroid: aPrefabRef = AsteroidPrefab; break;
			case EStandardProject.Aquifer: aPrefabRef = AquiferUIPrefab; break;
			case EStandardProject.Greenery: aPrefabRef = GreeneryUIPrefab; break;
			case EStandardProject.City: aPrefabRef = CityUIPrefab; break;
			case EStandardProject.BufferGas: aPrefabRef = BufferGasUIPrefab; break;
		}

		// A value with no matching case, or a prefab slot left empty, logs an error and spawns
		// nothing.
		if (null == aPrefabRef)
		{
			Debug.LogErrorFormat("No prefab found for the standard project {0}.", aStandardProject.ToString());
			return;
		}

		// Each call adds another element to the container, and nothing here clears the earlier
		// ones.
		aPrefabRef.PoolInstantiate(ElementContainer, false, null);
	}
	#endregion
}
