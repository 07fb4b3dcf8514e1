/*
 * Tests for small standalone components: an idle animation, a trigger-driven effect spawner,
 * timers that hide or destroy their objects, a look-at rotator, and the XML map type.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using Xunit;
using static Xunit.Assert;

public class SmallComponentTests : GameTest
{
    [Fact]
    public void AliceIdlePlaysTheIdleClip()
    {
        Animation animation = Add<Animation>("Alice");
        animation.gameObject.AddComponent<AliceAnim>().Idle();
        True(animation.IsPlaying("Alice_idle"));
    }

    [Fact]
    public void SpawnerShowsOneTurnedEffectWhileTheCameraIsInside()
    {
        // The effect is registered as a prefab so that the spawner can create copies of it as its
        // children.
        Host.AddPrefab("Effect", Make("Effect"));
        AnimationSpawner spawner = Add<AnimationSpawner>("Spawner");
        spawner.transform.position = new Vector3(2, 3, 0);
        spawner.obj = Make("Effect", null);
        spawner.Rotation = 90;
        Collider2D camera = Add<Collider2D>("Main Camera"), other = Add<Collider2D>("Ball");

        // Only the collider named Main Camera counts, so a Ball collider entering or leaving
        // changes nothing.
        spawner.gameObject.SendMessage("OnTriggerEnter2D", other);
        Equal(0, spawner.transform.childCount);
        spawner.gameObject.SendMessage("OnTriggerEnter2D", camera);
        GameObject effect = spawner.transform.GetChild(0).gameObject;
        Equal(new Vector3(2, 3, 0), effect.transform.position);
        True(effect.transform.rotation == Quaternion.Euler(0, 0, 90));
        Equal(Vector3.one, effect.transform.localScale);
        spawner.gameObject.SendMessage("OnTriggerExit2D", other);
        True(effect.activeSelf);
        spawner.gameObject.SendMessage("OnTriggerExit2D", camera);
        False(effect.activeSelf);
        // Entering again reactivates the existing effect instead of spawning a second one, so the
        // child count stays at one.
        spawner.gameObject.SendMessage("OnTriggerEnter2D", camera);
        True(effect.activeSelf);
        Equal(1, spawner.transform.childCount);

        AnimationSpawner scaled = Add<AnimationSpawner>("Scaled");
        scaled.obj = spawner.obj;
        scaled.Scale = 2;
        scaled.gameObject.SendMessage("OnTriggerEnter2D", camera);
        // Scale sets a uniform local scale on the spawned effect; without it the scale is one.
        Equal(new Vector3(2, 2, 2), scaled.transform.GetChild(0).localScale);
    }

    [Fact]
    public void TimedComponentsHideOrDestroyTheirObjects()
    {
        GameObject closing = Add<AutoClose>("Close").gameObject;
        GameObject destroyed = Add<AutoDestroy>("Destroy").gameObject;
        GameObject bomb = Add<DestroyBombPrefab>("Bomb").gameObject;
        // Cumulative times: the bomb goes between 0.15 and 0.25 s, AutoDestroy's object between
        // 0.95 and 1.05 s, and AutoClose hides between 1.05 and 2.05 s; after it is re-enabled it
        // hides again between 1.95 and 2.05 s, so its timer starts over on enable.
        Host.Run(0.15f);
        True(bomb != null);
        Host.Run(0.1f);
        True(bomb == null);
        Host.Run(0.7f);
        True(destroyed != null);
        Host.Run(0.1f);
        True(destroyed == null && closing.activeSelf);
        Host.Run(1f);
        False(closing.activeSelf);
        closing.SetActive(true);
        Host.Run(1.95f);
        True(closing.activeSelf);
        Host.Run(0.1f);
        False(closing.activeSelf);
    }

    [Fact]
    public void LookAtTurnsToItsTargetEachFrameAndKeepsItsRotationWithout()
    {
        LookAtTargetin looker = Add<LookAtTargetin>("Looker");
        looker.transform.rotation = Quaternion.Euler(0, 0, 30);
        Host.Frame();
        // Without a target, the rotation is left as it was.
        True(looker.transform.rotation == Quaternion.Euler(0, 0, 30));
        looker.target = Make("Target").transform;
        looker.target.position = new Vector3(3, 0, 4);
        Host.Frame();
        // The target at (3,0,4) seen from the origin gives the direction (3,0,4)/5, so forward
        // becomes (0.6,0,0.8).
        Equal(new Vector3(0.6f, 0, 0.8f), looker.transform.rotation * Vector3.forward);
    }

    [Fact]
    public void MapReadsTheRootAttributesAsStrings()
    {
        var xml = "<map version=\"1.0\" orientation=\"orthogonal\" width=\"12\" height=\"30\" tilewidth=\"64\" tileheight=\"32\"><layer/></map>";
        // Every root attribute is kept as a string, numeric ones included, such as "12" and "64".
        var read = (map)new XmlSerializer(typeof(map)).Deserialize(new StringReader(xml));
        Equal(new[] { "1.0", "orthogonal", "12", "30", "64", "32" }, new[] { read.version, read.orientation, read.width, read.height, read.tilewidth, read.tileheight });
    }
}
