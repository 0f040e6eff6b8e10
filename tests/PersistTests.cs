/*
 * Checks that object states changed during play are still there after scene 1 is loaded again, and
 * that the restart button clears them. The first test builds a savable door during garden setup,
 * deactivates it, reloads, and expects it to stay inactive until restart. The second test builds
 * two fall objects that both need a hammer. It checks that only the right held item triggers them
 * and that the item is then taken from the hands. It also checks that the dropped and crushed
 * states survive a reload.
 */
using Actions;
using Unity.ActionObjects;
using UnityEngine;
using Xunit;

// Jobs 17 and 18: object states saved when the scene unloads.
public class PersistTests : GameTest
{
    [Fact]
    public void SavableObjectComesBackAsItWasAndRestartResetsIt()
    {
        // The door is created inside the garden setup callback, so it exists in the scene that
        // each Load(1) builds.
        OnGarden(() => new GameObject("Door").AddComponent<SavableGameObject>().saveName = "door");
        Load(1);
        Frames(1);
        Find("Door").SetActive(false);

        Load(1);
        Frames(1);
        Assert.False(Find("Door").activeSelf);

        Click("RestartButton");
        Frames(1);
        Assert.True(Find("Door").activeSelf);
    }

    [Fact]
    public void FallObjectDropsForTheRightItemAfterItsAnimSceneAndStaysDropped()
    {
        OnGarden(() =>
        {
            var hammer = new GameObject("Hammer").AddComponent<ItemController>();
            var vase = new GameObject("Vase").AddComponent<AnimFallObject>();
            var jug = new GameObject("Jug").AddComponent<AnimFallObject>();
            vase.animScene = vase.gameObject.AddComponent<AnimScene>();
            vase.animScene.anim = vase.gameObject.AddComponent<Animator>();
            vase.disableHint = Get<Hint>();
            // The required item is a private field, so the test sets it by name through SetField.
            // Both objects need the same hammer.
            SetField(vase, "_interactItem", hammer);
            SetField(jug, "_interactItem", hammer);
        });
        Load(1);
        Frames(1);
        var vase = Find("Vase").GetComponent<AnimFallObject>();
        var jug = Find("Jug").GetComponent<AnimFallObject>();

        // A broom is not the required item, so neither Interact call may start the vase animation
        // or drop the jug.
        PlayerHands.Item = new GameObject("Broom").AddComponent<ItemController>();
        vase.Interact();
        jug.Interact();
        Assert.False(vase.animScene.anim.GetBool("Play"));
        Assert.False(jug.isDropped);

        // A new object named Hammer, not the instance from setup, still counts as the right item.
        // The jug has no AnimScene, drops at once, and empties the hands.
        PlayerHands.Item = new GameObject("Hammer").AddComponent<ItemController>();
        jug.Interact();
        Assert.True(jug.isDropped);
        Assert.Null(PlayerHands.Item);

        PlayerHands.Item = new GameObject("Hammer").AddComponent<ItemController>();
        // The vase plays its AnimScene, and its disableHint clears the hint currently shown.
        vase.Interact();
        Assert.True(vase.animScene.anim.GetBool("Play"));
        Assert.Null(HintGui.inst.currentHint);
        // NowCrushed is still false after nine frames and true after eleven, so the crush is set
        // on the tenth or eleventh frame after Interact.
        Frames(9);
        Assert.False(vase.animScene.anim.GetBool("NowCrushed"));
        Frames(2);
        Assert.True(vase.animScene.anim.GetBool("NowCrushed"));
        Assert.Null(PlayerHands.Item);

        // The reload checks that both the crushed vase and the dropped jug were saved.
        Load(1);
        Frames(1);
        Assert.True(Find("Vase").GetComponent<AnimFallObject>().animScene.anim.GetBool("NowCrushed"));
        Assert.True(Find("Jug").GetComponent<AnimFallObject>().isDropped);
    }
}
