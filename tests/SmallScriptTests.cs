/*
 * Tests small standalone scripts, each in a scene of its own: the goblin controller's keys and
 * movement; a spinning mesh, an orbiting light, a forward mover and a self-destroying object; the
 * DragonBones hello sample; and two camera image effects. Each test sets Engine.sceneBuilder to
 * build just the objects it needs and loads the scene. It then advances frames and checks
 * positions, animator integers or material floats.
 */
using System.Collections.Generic;
using System.Linq;
using DragonBones;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class SmallScriptTests : GameTest
{
    /// <summary>
    /// The key stays down for exactly the given number of frames and is released after the last
    /// one.
    /// </summary>
    static void Hold(KeyCode key, int frames)
    {
        Input.SetKey(key, true);
        Engine.Frames(frames);
        Input.SetKey(key, false);
    }

    /// <summary>
    /// Passes when the two vectors are less than 0.001 apart.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True((expected - actual).magnitude < 1e-3f, $"expected {expected}, was {actual}");

    /// <summary>
    /// Reads the five distortion floats in a fixed order so that a whole material can be compared
    /// as one array.
    /// </summary>
    static float[] Distortion(Material material) =>
        new[] { "_Angle", "_CenterX", "_CenterY", "_RadiusX", "_RadiusY" }.Select(material.GetFloat).ToArray();

    [Fact]
    public void Goblin_falls_to_the_ground_then_keys_set_its_states_and_the_arrows_walk_and_turn_it()
    {
        Animator animator = null;
        Transform goblin = null;
        Engine.sceneBuilder = scene =>
        {
            goblin = Obj("goblin").transform;
            goblin.position = new Vector3(0f, 1f, 0f);
            animator = goblin.gameObject.AddComponent<Animator>();
            goblin.gameObject.AddComponent<CharacterController>();
            goblin.gameObject.AddComponent<Goblin_ro_ctrl>();
        };
        Engine.LoadScene("goblin");

        // While the goblin is still falling from y = 1, UpArrow sets moving to 1 but leaves z at
        // 0, so forward steps wait until it is grounded.
        Hold(KeyCode.UpArrow, 5);
        Assert.Equal(1, animator.GetInteger("moving"));
        Assert.Equal(0f, goblin.position.z);
        Assert.InRange(goblin.position.y, 0.5f, 0.99f);
        Engine.Frames(30);
        Near(Vector3.zero, goblin.position);
        Assert.Equal(0, animator.GetInteger("moving"));

        // Once grounded, ten frames of UpArrow carry the goblin one unit along z.
        Hold(KeyCode.UpArrow, 10);
        Near(new Vector3(0f, 0f, 1f), goblin.position);
        Press(KeyCode.Alpha2);
        Assert.Equal(1, animator.GetInteger("battle"));
        // Ninety frames of RightArrow turn the goblin toward x. In battle mode, ten forward frames
        // then move it 2.6 along x with moving set to 2, and ten DownArrow frames bring it back to
        // (0, 0, 1).
        Hold(KeyCode.RightArrow, 90);
        Hold(KeyCode.UpArrow, 10);
        Assert.Equal(2, animator.GetInteger("moving"));
        Near(new Vector3(2.6f, 0f, 1f), goblin.position);
        Hold(KeyCode.DownArrow, 10);
        Near(new Vector3(0f, 0f, 1f), goblin.position);
        Press(KeyCode.Alpha1);
        Assert.Equal(0, animator.GetInteger("battle"));

        // Each key sets its own value of moving. P's value 8 becomes 9 after one more frame.
        foreach (var (key, moving) in new[] { (KeyCode.M, 6), (KeyCode.Space, 7), (KeyCode.O, 12), (KeyCode.I, 13), (KeyCode.P, 8) })
        {
            Press(key);
            Assert.Equal(moving, animator.GetInteger("moving"));
        }
        Engine.Frame();
        Assert.Equal(9, animator.GetInteger("moving"));
        // Mouse buttons 0, 1 and 2 set moving to 3, 4 and 5.
        for (int button = 0; button < 3; button++)
        {
            Input.SetMouseButton(button, true);
            Engine.Frame();
            Input.SetMouseButton(button, false);
            Assert.Equal(3 + button, animator.GetInteger("moving"));
        }
        HashSet<int> attacks = new HashSet<int>();
        // Across eight presses, U must produce both 10 and 11 and nothing else.
        for (int i = 0; i < 8; i++)
        {
            Press(KeyCode.U);
            attacks.Add(animator.GetInteger("moving"));
        }
        Assert.Equal(new[] { 10, 11 }, attacks.OrderBy(a => a));
    }

    [Fact]
    public void Mesh_spins_light_orbits_mover_goes_forward_and_self_destroyer_goes_after_its_time()
    {
        Transform mesh = null, light = null, target = null, mover = null;
        GameObject doomed = null;
        Engine.sceneBuilder = scene =>
        {
            mesh = Add<CombineMeshTest>("mesh").transform;
            target = Obj("target").transform;
            light = Behaviour<LightTest>("light", l =>
            {
                l.target = target;
                l.transform.position = new Vector3(2.2f, 1.2f, -0.5f);
            }).transform;
            mover = Behaviour<ObjMoveFront>("mover", m =>
            {
                m.MoveSpeed = 3f;
                m.transform.Rotate(0f, 90f, 0f);
            }).transform;
            doomed = Add<DestorySelf>("doomed").gameObject;
        };
        Engine.LoadScene("small");

        // After 45 frames the mesh has turned 45 degrees, one per frame. The mover, at speed 3,
        // has gone 2.25 along x after its 90 degree turn, which is 0.75 s, the same time that
        // appears in the target's sine.
        Engine.Frames(45);
        Assert.Equal(45f, mesh.localEulerAngles.y, 3);
        Near(new Vector3(0.2f, 1.2f, -0.5f), light.position);
        Assert.Equal(180f, light.localEulerAngles.z, 2);
        Assert.Equal(Mathf.Sin(0.75f) * 10f + 5f, target.localEulerAngles.x, 3);
        Near(new Vector3(2.25f, 0f, 0f), mover.position);

        // The object is still there after 120 frames and gone two frames later, and Find no longer
        // returns it, so it is destroyed and not just deactivated.
        Engine.Frames(75);
        Assert.True(doomed.activeInHierarchy);
        Engine.Frames(2);
        Assert.False(doomed.activeInHierarchy);
        Assert.Null(GameObject.Find("doomed"));
    }

    [Fact]
    public void HelloDragonBones_builds_DragonBoy_from_its_data_plays_stand_and_places_it()
    {
        Engine.sceneBuilder = scene => Behaviour<HelloDragonBones>("hello",
            h => h.dragonBoneData = new UnityDragonBonesData { armatureNames = new[] { "DragonBoy" } });
        Engine.LoadScene("dragon");

        // One frame is enough for DragonBoy to be built, start "stand" and be placed at (0, −2,
        // 1).
        Engine.Frame();
        UnityArmatureComponent boy = GameObject.Find("DragonBoy").GetComponent<UnityArmatureComponent>();
        Assert.Equal("stand", boy.animation.lastAnimationName);
        Near(new Vector3(0f, -2f, 1f), boy.transform.localPosition);
    }

    [Fact]
    public void Twirl_and_vortex_set_their_distortion_on_their_materials_and_pass_the_camera_image_on()
    {
        // A 4 by 3 screen makes a camera image of 12 pixels.
        Screen.width = 4;
        Screen.height = 3;
        Camera camera = null;
        TwirlEffect twirl = null;
        VortexEffect vortex = null;
        Engine.sceneBuilder = scene =>
        {
            GameObject go = Obj("camera");
            go.tag = "MainCamera";
            camera = go.AddComponent<Camera>();
            camera.backgroundColor = new Color(0.2f, 0.4f, 0.6f);
            twirl = go.AddComponent<TwirlEffect>();
            twirl.angle = 30f;
            twirl.center = new Vector2(0.25f, 0.75f);
            vortex = go.AddComponent<VortexEffect>();
        };
        Engine.LoadScene("camera");

        Engine.Frame();
        Assert.Equal(new[] { 30f, 0.25f, 0.75f, 0.3f, 0.3f }, Distortion(twirl.material));
        // The vortex was given no values, so these are the ones it sets itself.
        Assert.Equal(new[] { 50f, 0.5f, 0.5f, 0.4f, 0.4f }, Distortion(vortex.material));
        Assert.Equal(12, camera.image.pixels.Length);
        // Every pixel still equals the background colour, so the two effects pass the image on
        // unchanged.
        Assert.All(camera.image.pixels, pixel => Assert.Equal(camera.backgroundColor, pixel));
    }
}
