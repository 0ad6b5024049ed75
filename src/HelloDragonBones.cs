/*
 * Loads the assigned DragonBones data into the shared factory at start, then builds the
 * "DragonBoy" armature, plays its "stand" animation and sets its local position.
 */
using UnityEngine;
using DragonBones;

public class HelloDragonBones : MonoBehaviour
{
	public UnityDragonBonesData dragonBoneData;

    private void Start()
    {
		UnityFactory.factory.autoSearch = true;
		UnityFactory.factory.LoadData(dragonBoneData);

		var armatureComponent = UnityFactory.factory.BuildArmatureComponent("DragonBoy");
		armatureComponent.animation.Play ("stand");
		armatureComponent.transform.localPosition = new Vector3(0.0f, -2.0f, 1.0f);
    }
}
