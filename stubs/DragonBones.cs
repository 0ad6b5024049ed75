// Stand-in for the DragonBones animation runtime for the Unity engine (not served by NuGet): plain.
// The factory builds an armature named in the data it loaded as a new GameObject carrying a
// UnityArmatureComponent, whose animation remembers what it plays.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DragonBones
{
    public class UnityDragonBonesData : Object
    {
        public string[] armatureNames = new string[0];
    }

    public class Animation
    {
        public string lastAnimationName { get; private set; }

        public void Play(string animationName) => lastAnimationName = animationName;
    }

    public class UnityArmatureComponent : MonoBehaviour
    {
        public string armatureName { get; internal set; }
        public Animation animation { get; } = new Animation();
    }

    public class UnityFactory
    {
        readonly List<UnityDragonBonesData> loaded = new List<UnityDragonBonesData>();

        public static UnityFactory factory { get; internal set; } = new UnityFactory();
        public bool autoSearch { get; set; }

        public void LoadData(UnityDragonBonesData data) => loaded.Add(data);

        // Null when no loaded data holds the armature.
        public UnityArmatureComponent BuildArmatureComponent(string armatureName)
        {
            if (!loaded.Any(data => data != null && data.armatureNames.Contains(armatureName)))
                return null;
            UnityArmatureComponent armature = new GameObject(armatureName).AddComponent<UnityArmatureComponent>();
            armature.armatureName = armatureName;
            return armature;
        }
    }
}
