/*
 * Opens the three prototype scenes straight from TestKit and plays them by tapping letters and
 * pictures. Results are read from component fields, label colours, positions and the log. Objects
 * are found by name among EngineHost's active objects or through TestKit. Private fields are read
 * by reflection where a component keeps its result hidden.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The demo and prototype scenes, opened directly: "Letters Prototype", "Word Prototype", "Finder".
public class PrototypeTests
{
    /// <summary>
    /// First throws if no active object has that name, so the test fails at the lookup.
    /// </summary>
    static GameObject Get(string name) { return EngineHost.ActiveObjects.First(g => g.name == name); }

    static void Near(Transform expected, Transform actual) { Assert.True(Vector3.Distance(expected.position, actual.position) < 0.01f); }

    [Fact]
    public void Letters_RightGreenWrongRed_MistakesDropBack_RightWordWins_CloseGoesToNextWord()
    {
        TestKit.Start("Letters Prototype");
        FCController controller = Get("Controller").GetComponent<FCController>();
        FCCharNew[] l = new[] { "К", "О", "Т" }.Select(c => TestKit.Find(c).GetComponent<FCCharNew>()).ToArray();
        Color red = new Color(0.8f, 0, 0), green = new Color(0, 0.5f, 0);
        TestKit.Tap("О");
        TestKit.Tap("К");
        TestKit.Tap("Т");
        // Taps fill the slots in order. О goes to slot 0 and К to slot 1, both wrong for КОТ and
        // red, while Т lands right in slot 2 and turns green.
        Assert.Equal(new[] { red, red, green }, l.Select(c => c.GetComponent<UILabel>().color));
        TestKit.Wait(0.5f);
        Near(controller.slots[1].transform, l[0].transform);
        Near(controller.slots[0].transform, l[1].transform);
        // After flying into their slots, the wrong letters drop back and free them, while the
        // right Т keeps slot 2.
        TestKit.Wait(0.7f);
        Assert.True(l[0].slot == null && l[1].slot == null && l[2].slot == controller.slots[2].transform);

        TestKit.Tap("К");
        TestKit.Tap("О");
        TestKit.Wait(1.2f);
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(controller.slots[i].transform, l[i].slot);
            Assert.Equal(green, l[i].GetComponent<UILabel>().color);
        }
        // _winShow is private, so the win is read by reflection once every letter sits in its own
        // slot.
        Assert.True((bool)typeof(FCController).GetField("_winShow", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(controller));

        TestKit.Tap("Close");
        // Close moves on to the next word, whose four letters are now the tappable labels.
        Assert.Equal("Л И С А", string.Join(" ", UICamera.Tappables().Select(g => g.GetComponent<UILabel>()).Where(x => x != null).Select(x => x.text)));
        TestKit.Tap("А");   // a wrong letter left in a slot when the word changes
        TestKit.Tap("Close");
        // Closing again returns to КОТ, and the leftover А must not keep a slot there: the taps
        // below fill the word and win a second time.
        Assert.True(TestKit.Find("Т") != null && TestKit.Find("Л") == null);
        foreach (string c in new[] { "Т", "О", "К" }) TestKit.Tap(c);
        TestKit.Wait(1.2f);
        TestKit.Tap("К");
        TestKit.Tap("Т");
        TestKit.Wait(1.2f);
        Assert.True((bool)typeof(FCController).GetField("_winShow", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(controller));
        TestKit.NoErrors();
    }

    [Fact]
    public void Word_TapsFillIt_RightTurnsGreen_WrongOrResetSendsBack_DropSnapsToSlot()
    {
        TestKit.Start("Word Prototype");
        FCWord word = Get("Word").GetComponent<FCWord>();
        FCChar k = TestKit.Find("К").GetComponent<FCChar>();
        TestKit.Tap("К");
        TestKit.Tap("О");
        Assert.Equal("КО", word.wordCurrent);
        TestKit.Wait(1.5f);
        Near(word.slots[0].transform, k.transform);
        TestKit.Tap("Reset");
        TestKit.Wait(0.1f);
        // Reset empties the word and sends К back to its start marker.
        Assert.True(word.wordCurrent == "" && k.slot == null);
        Near(k.position.transform, k.transform);

        TestKit.Tap("Т");
        TestKit.Tap("К");
        TestKit.Tap("О");
        // Three letters fill the word, so the wrong ТКО is cleared at once and every letter goes
        // back.
        Assert.True(word.wordCurrent == "" && word.chars.Count == 0 && k.slot == null);
        TestKit.Tap("К");
        TestKit.Tap("О");
        TestKit.Tap("Т");
        Assert.Equal("КОТ", word.wordCurrent);
        Assert.All(word.chars, c => Assert.Equal(Color.green, c.GetComponentInChildren<UILabel>().color));

        GameObject box = Get("Box"), slot = Get("Slot");
        // A drop snaps the box onto the slot and logs the receiver's OnDrop line.
        UICamera.Drop(box, slot);
        Near(slot.transform, box.transform);
        Assert.Contains(TestKit.Log, line => line.StartsWith("OnDrop:Box"));
        TestKit.NoErrors();
    }

    [Fact]
    public void Finder_StartsOnWelcome_RightPicturesCountDownToWin_WrongShowsLoss()
    {
        TestKit.Start("Finder");
        DrgPanel panel = Get("Panel").GetComponent<DrgPanel>();
        Assert.True(panel.labelWelcome.enabled && !panel.labelWin.enabled);
        DrgFinder finder = Get("Finder").GetComponent<DrgFinder>();
        DrgScore score = finder.GetComponent<DrgScore>();
        GameObject[] right = finder.spawnsCurrect.Where(g => g.activeSelf).ToArray();
        GameObject[] wrong = finder.spawnsError.Where(g => g.activeSelf).ToArray();
        Assert.InRange(right.Length, 1, 3);
        // Six pictures are active, one to three of them right, and the score label starts at the
        // number of right ones.
        Assert.Equal(6, right.Length + wrong.Length);
        Assert.All(right.Concat(wrong), g => Assert.NotNull(g.GetComponent<UI2DSprite>().sprite2D));
        UILabel shown = score.scoreLabel.GetComponent<UILabel>();
        Assert.Equal(right.Length.ToString(), shown.text);

        TestKit.Tap(wrong[0].name);
        Assert.Contains("Wrong picture!", TestKit.Labels());
        foreach (GameObject go in right)
        {
            Assert.DoesNotContain("You win!", TestKit.Labels());
            TestKit.Tap(go.name);
            Assert.False(go.activeSelf);
            // Each right tap hides its picture, plays Click and counts the label down by one.
            Assert.Equal(score.score.ToString(), shown.text);
        }
        Assert.Equal(right.Length, TestKit.Log.Count(l => l == "sound: Click"));
        Assert.Equal(0, score.score);
        Assert.Contains("You win!", TestKit.Labels());
        // At zero the win label shows and the score label is hidden.
        Assert.False(score.scoreLabel.activeSelf);

        NextReceiver next = finder.gameObject.AddComponent<NextReceiver>();
        panel.ShowWin();
        panel.CutsomDeActivate();   // closing a shown win hands control on to the target
        Assert.Equal(1, next.calls);
        TestKit.NoErrors();
    }

    // The panel's target: counts the GoNext that a closed win sends.
    class NextReceiver : MonoBehaviour
    {
        public int calls;
        void GoNext() { calls++; }
    }
}
