/*
 * Unit-tests the room furniture item view and its purchase states, the price label, the room
 * tutorial's step progress, the selection arrow, the room shroud and the reward amount widget.
 * Each test builds the objects it needs in code. Private serialized fields are filled by
 * reflection while the object is still inactive, and only then is it switched on. Results are read
 * back through public getters, through which children are active, or by invoking private methods.
 */
using System.Linq;
using System.Reflection;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static HDRoomStuffTutorial.Step;

public class RoomItemTests : GameTest {
    // Sets private fields by name/value pairs.
    static void Set(object o, params object[] fields) {
        // Arguments alternate between a field name and its value, so a call with an odd count
        // fails on the missing value at the end.
        for (int i = 0; i < fields.Length; i += 2) {
            o.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, fields[i + 1]);
        }
    }

    static GameObject Child(GameObject parent, string name, bool active = true) {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Unity runs Awake and OnEnable only on active objects, so creating the object inactive lets
    /// Set inject fields before those callbacks read them.
    /// </summary>
    static T Off<T>(string name) where T : Component {
        var go = new GameObject(name);
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    // An item with placeholder, variants and selector as children.
    static HDRoomStuffView Item() {
        var v = Off<HDRoomStuffView>("Sofa");
        GameObject go = v.gameObject;
        // The placeholder and the selector start active, while the three variants named Stuff-1 to
        // Stuff-3 start inactive.
        Set(v, "initialStuff", Child(go, "Init"), "stuffSelector", Child(go, "Sel").AddComponent<HDRoomStuffSelectorView>());
        for (int i = 1; i < 4; i++) {
            Child(go, "Stuff-" + i, false);
        }
        go.SetActive(true);
        return v;
    }

    static string Shown(Component c) {
        // GetComponentsInChildren skips inactive objects by default, and Skip(1) drops the root
        // itself, so the result lists only the visible children in hierarchy order.
        return string.Join(",", c.GetComponentsInChildren<Transform>().Skip(1).Select(t => t.name));
    }

    static bool Complete(HDRoomStuffTutorial t) {
        return (bool)t.GetType().GetMethod("IsComplete", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(t, null);
    }

    [Fact]
    public void ItemShowsVariantAndIsBought() {
        HDRoomStuffView v = Item();
        // Before Initialize, the getters give zero price, zero order and an empty dependency.
        Assert.Equal((0, 0, ""), (v.GetPrice(), v.GetStuffOrder(), v.GetDependentStuffName()));
        var stuff = new RoomStuff { price = 150, purchaseOrder = 2, requiredStuff = "Table" };
        v.Initialize(stuff, HDRoomRoot.NO_VARIANT);
        Assert.Equal("Init", Shown(v));
        Assert.Equal((150, 2, "Table"), (v.GetPrice(), v.GetStuffOrder(), v.GetDependentStuffName()));
        Assert.True(v.SetPurchaseEnabled(true));
        Assert.Equal("Init,Sel", Shown(v));
        v.SetPurchased(false);
        Assert.True(v.GetPurchaseEnabled());
        v.SetPurchased(true);
        // The || only calls SetPurchaseEnabled when the getter already returned false, so after a
        // purchase the item must report disabled and must also refuse to be re-enabled.
        Assert.False(v.GetPurchaseEnabled() || v.SetPurchaseEnabled(true));
        Assert.Equal("Init", Shown(v));
        v.SetPurchased(false);
        Assert.False(v.GetPurchased());
        v.Initialize(stuff, 1);
        // Variant 1 shows the second child, Stuff-2, and also marks the item as purchased.
        Assert.Equal(("Stuff-2", true), (Shown(v), v.GetPurchased()));
        v.Initialize(stuff, 5);
        // Variant 5 has no matching child, so the view falls back to Stuff-1.
        Assert.Equal("Stuff-1", Shown(v));
    }

    [Fact]
    public void PriceLabelAndHighlight() {
        // Selecting the German locale makes the label show the localized name of the Table message
        // id.
        PlayerPrefs.SetString("SelectedLocale", "de");
        var label = Off<HDStuffPriceLabel>("Label");
        GameObject go = label.gameObject, beans = Child(go, "B"), coins = Child(go, "C");
        TextMeshProUGUI name = Child(go, "N").AddComponent<TextMeshProUGUI>(), price = Child(go, "P").AddComponent<TextMeshProUGUI>();
        Set(label, "txtName", name, "txtPrice", price, "beansMark", beans, "coinsMark", coins);
        go.SetActive(true);
        HDRoomStuffView v = Item();
        v.transform.position = new Vector3(10, 0);
        v.Initialize(new RoomStuff { price = 150, localizationMsgId = "Table" }, HDRoomRoot.NO_VARIANT);
        v.UpdatePriceLabel(label, true);
        Assert.Equal(("Tisch", "150", true, false), (name.text, price.text, beans.activeSelf, coins.activeSelf));
        // With no detail transform set, the label sits 2.3 units above the item, so an item at
        // (10,0) puts the label at (10,2.3).
        Assert.Equal(new Vector3(10, 2.3f), label.transform.position);
        Transform detail = new GameObject("Detail").transform;
        detail.position = new Vector3(5, 6);
        v.setStuffDetailPosition(detail);
        v.UpdatePriceLabel(label, false);
        // After a detail transform is set, the label moves to that transform's position. Passing
        // false swaps the beans mark for the coins mark.
        Assert.Equal((new Vector3(5, 6), false, true), (label.transform.position, beans.activeSelf, coins.activeSelf));
        Assert.Null(v.HighlightSelector());
        v.SetPurchaseEnabled(true);
        Assert.NotNull(v.HighlightSelector());
    }

    [Fact]
    public void RoomTutorialSteps() {
        var t = new HDRoomStuffTutorial();
        Assert.Equal((int)SHOW_PRICE, t.currentStep);
        // Every step before COMPLETE has a non-empty bubble text.
        Assert.Equal((int)COMPLETE, t.bubbleTexts.Count(s => s.Length > 0));
        t.SetStep(SELECT_STUFF_VARIANT);
        t.PassStep(SHOW_PRICE);
        // Progress is saved outside the instance, so a fresh tutorial resumes where the earlier
        // one left off.
        Assert.Equal((int)SELECT_STUFF_VARIANT, new HDRoomStuffTutorial().currentStep);
        t.PassStep(SELECT_STUFF_VARIANT);
        Assert.Equal((int)ACCEPT_STUFF_VARIANT, new HDRoomStuffTutorial().currentStep);
        t.SetStep(PLAY_LEVEL);
        Assert.False(Complete(t));
        t.PassStep(PLAY_LEVEL);
        Assert.True(Complete(new HDRoomStuffTutorial()));
        // Reset is static, and it clears the saved progress back to the first step.
        HDRoomStuffTutorial.Reset();
        Assert.Equal((int)SHOW_PRICE, new HDRoomStuffTutorial().currentStep);
    }

    [Fact]
    public void SelectionArrowShowsOnceAndHides() {
        var sel = Off<HDStuffSelectionSecond>("Selection");
        GameObject go = sel.gameObject, arrows = Child(Child(go, "Holder"), "Arrows", false);
        Transform target = Child(go, "Target").transform;
        target.position = new Vector3(30, 40);
        Set(sel, "transformObg", target, "tutorialArrows", arrows);
        go.SetActive(true);
        sel.Show();
        sel.Show();
        // Calling Show twice still leaves the arrows active, with their holder moved onto the
        // target's position.
        Assert.Equal((true, new Vector3(30, 40)), (arrows.activeSelf, arrows.transform.parent.position));
        Engine.Run(3);
        // DOTween.Kill returns the number of tweens it killed, so this checks that the repeated
        // Show started exactly one tween on the arrows.
        Assert.Equal(1, DOTween.Kill(arrows.transform));
        sel.Hide();
        Assert.False(arrows.activeSelf);
    }

    [Fact]
    public void RoomShroudStartsHiddenAndCatchesTaps() {
        StartRoom();
        var s = Find<HDRoomShroud>("Room/RoomShroud");
        Assert.True(s.GetComponent<Image>().raycastTarget);
        Assert.False(s.GetVisible());
        s.SetVisible();
        Assert.True(s.GetVisible());
    }

    [Fact]
    public void RewardItemAmount() {
        var item = Off<HDRewardItem>("Reward");
        GameObject go = item.gameObject;
        var text = Child(go, "Amount").AddComponent<TextMeshProUGUI>();
        Set(item, "Amount", text);
        go.SetActive(true);
        item.SetAmount(3);
        Assert.Equal((true, "3"), (go.activeSelf, text.text));
        item.SetAmount(0);
        // A zero amount hides the whole item and leaves the previous text unchanged.
        Assert.Equal((false, "3"), (go.activeSelf, text.text));
    }
}
