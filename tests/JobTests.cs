/*
 * Drives the game end to end through the Game harness. Each test starts a session, in some tests
 * after seeding save files in the callback passed to Start, then feeds diary entries, taps, drags
 * and frames. It then checks the static counters, spawned objects, drawn GUI text and log output.
 * Saved state reaches Start either from WriteSave or from the files a previous Exit wrote.
 */
using System;
using System.IO;
using System.Linq;
using com.example.myapp;
using UnityEngine;
using Xunit;

public class JobTests
{
    [Fact]
    public void StartRestoresTheSavedCountersLeavesAndTree()
    {
        // WriteSave takes level, inputs, requirement and leaf spawn number in that order. Each
        // leaf line holds the leaf name and then x, y and z with eight decimals.
        Game.Start(() => Game.WriteSave(2, 5, 8, 3, "leaf0,0.10000000,0.20000000,0.00000000\nleaf2,-0.30000000,0.50000000,0.00000000\n"));

        Assert.Equal((2, 5, 8, 3), (treeLevelBehavior.treeLevel, treeLevelBehavior.diaryInputs, treeLevelBehavior.growthRequirement, LeafFunctionality.leafSpawnNumber));
        Assert.Equal(new Vector3(0.1f, 0.2f, 0), GameObject.Find("leaf0").transform.position);
        Assert.Equal(new Vector3(-0.3f, 0.5f, 0), GameObject.Find("leaf2").transform.position);
        // A restored level 2 shows the treeLevels_1 clone, so the tree prefab index is one below
        // the level here.
        Assert.Equal(new[] { "treeLevels_1(Clone)" }, Game.Tagged("Player").Select(o => o.name));
        Assert.Equal(new[] { "Level: 2", "Inputs: 5", "Level Requirement: 8" }, Game.Drawn("Label"));
    }

    [Fact]
    public void MenusOpenOneAtATimeAndXClosesThem()
    {
        Game.Start();
        foreach (var (open, title) in new (Action, string)[] { (Game.ui.DiaryButton, "Diary"), (Game.ui.MultiplayerButton, "Multiplayer"), (Game.ui.UnlockableButton, "Unlockables") })
        {
            open();
            Game.Frames();
            Assert.Equal(new[] { title }, Game.Drawn("Box"));
            // While any menu is open, touch camera control is switched off and the level labels
            // are hidden.
            Assert.False(TouchCameraControl.touchAvailable);
            Assert.DoesNotContain(Game.Drawn("Label"), text => text.StartsWith("Level"));
        }

        // One X button closes whichever menu is open, which restores touch control and the zeroed
        // labels of the fresh start.
        Game.Tap(Game.Control("Button", "X"));

        Assert.Empty(Game.Drawn("Box"));
        Assert.True(TouchCameraControl.touchAvailable);
        Assert.Equal(new[] { "Level: 0", "Inputs: 0", "Level Requirement: 0" }, Game.Drawn("Label"));
    }

    [Fact]
    public void DiaryEntrySendsOneFilledFieldAndRefusesNoneTwoOrText()
    {
        Game.Start();
        Game.Enter((1, "7"));

        DiaryRecord sent = Assert.Single(MyActivity.received);
        // Filling only field 1 with "7" sends one InsulinRecord with value 7.
        Assert.Equal(("InsulinRecord", 7, "This is Insulin test", "com.example.myapp"), (sent.type, sent.value, sent.comment, sent.package));
        Assert.Equal(1, treeLevelBehavior.diaryInputs);
        Game.ui.DiaryButton();
        Game.Frames();
        // A successful submission clears all four fields.
        Assert.Equal(new[] { "", "", "", "" }, Game.Drawn("TextField"));
        Game.ui.DiaryButton();

        // This empty entry, the text entry "ab" and the two-field entry below should each be
        // refused, so nothing more is sent.
        Game.Enter();
        Game.Enter((2, "ab"));
        Assert.Empty(Game.Drawn("Box"));
        Game.Enter((0, "120"), (3, "45"));

        Assert.Single(MyActivity.received);
        // Each of the three refused submissions logs the failure line once.
        Assert.Equal(3, Game.log.ToString().Split('\n').Count(line => line.StartsWith("Something wrong happened during submission")));
        Game.ui.DiaryButton();
        Game.Frames();
        // Refused entries keep their text in the fields, so the later entries add to what "ab"
        // left.
        Assert.Equal(new[] { "120", "", "ab", "45" }, Game.Drawn("TextField"));
    }

    [Fact]
    public void EntriesOneFourAndEightGrowTheTreeToLevelsOneTwoAndThree()
    {
        Game.Start();
        GameObject[] before = null;
        for (int entry = 1; entry <= 8; entry++)
        {
            // The objects grown before entry 4 are captured so the test can check that the
            // level-up removes them.
            if (entry == 4)
                before = Game.Grown();
            Game.Enter((0, "1"));
            string tree = Assert.Single(Game.Tagged("Player")).name;
            if (entry == 1)
                Assert.Equal((1, "treeLevels_0(Clone)"), (treeLevelBehavior.treeLevel, tree));
            if (entry == 4)
            {
                Assert.Equal((2, "treeLevels_1(Clone)"), (treeLevelBehavior.treeLevel, tree));
                Assert.Equal(3, before.Length);
                Assert.Empty(before.Intersect(Engine.objects));
                Assert.Equal(10, persistentLeafBehaviour.treeHitPositions.Distinct().Count());
            }
        }

        // After eight single entries the tree reaches level 3 with growth requirement 11. Levels
        // 1, 2 and 3 arrive at entries 1, 4 and 8.
        Assert.Equal((3, 11, "treeLevels_2(Clone)"), (treeLevelBehavior.treeLevel, treeLevelBehavior.growthRequirement, Game.Tagged("Player")[0].name));
    }

    [Fact]
    public void EntryGrowsALeafInsideTheTree()
    {
        Game.Start();
        Game.Enter((2, "30"));

        GameObject leaf = GameObject.Find("leaf0");
        // The new leaf's position must lie inside the tree's 2D collider.
        Assert.True(Game.Tagged("Player")[0].GetComponent<Collider2D>().OverlapPoint(leaf.transform.position));
        // theDictionary keys the leaf name to the same position text used in the leaf save file.
        Assert.Equal(LeafFunctionality.Vector3ToString(leaf.transform.position), persistentLeafBehaviour.theDictionary["leaf0"]);
    }

    [Fact]
    public void FruitOfAllSixKindsGrowsEachWithItsOwnSprite()
    {
        Game.Start();
        Sprite prefabSprite = Game.ui.fruit.GetComponent<SpriteRenderer>().sprite;
        for (int i = 0; i < 60; i++)
        {
            LeafFunctionality.spawnFruit();
            Game.Frames();
        }

        // Sixty spawns are expected to yield all six kinds, and each kind is paired with exactly
        // one sprite name.
        var kinds = Game.Grown().Select(o => (o.name, o.GetComponent<SpriteRenderer>().sprite.name)).Distinct().OrderBy(k => k.Item1);
        Assert.Equal(new[] { ("Apple", "orangeLeafBig_2"), ("Banana", "orangeLeafBig_6"), ("Coconut", "orangeLeafBig_9"), ("Grapes", "orangeLeafBig_11"), ("Orange", "orangeLeafBig_3"), ("Pear", "orangeLeafBig_4") }, kinds);
        // The prefab's own sprite stays unchanged, so the kind sprites are set only on the spawned
        // copies.
        Assert.Same(prefabSprite, Game.ui.fruit.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void FromLevelSixEachEntryStillGrows()
    {
        // Levels 6 and 13 both use the treeLevels_4 prefab, and each of the three entries still
        // grows one object.
        foreach (int level in new[] { 6, 13 })
        {
            Game.Start(() => Game.WriteSave(level, 90, 96, 0, ""));
            for (int entry = 0; entry < 3; entry++)
                Game.Enter((0, "1"));

            Assert.Equal("treeLevels_4(Clone)", Assert.Single(Game.Tagged("Player")).name);
            Assert.Equal(3, Game.Grown().Length);
        }
    }

    [Fact]
    public void TapOnALeafShowsItsQuoteAndTapOnTheQuoteHidesIt()
    {
        Game.Start(() => Game.WriteSave(1, 1, 8, 0, "leaf3,0.00000000,-0.50000000,0.00000000\nleaf20,-2.00000000,-2.00000000,0.00000000\n"));

        Game.Tap(GameObject.Find("leaf3").transform.position);
        Assert.Contains("INSERT QUOTE FOR leaf3", Game.Drawn("Button"));

        Game.Tap(Game.Control("Button", "INSERT QUOTE FOR leaf3"));
        Assert.DoesNotContain("INSERT QUOTE FOR leaf3", Game.Drawn("Button"));

        Game.Tap(GameObject.Find("leaf20").transform.position);
        // leaf20 is past the 19 available quotes, so tapping it shows this error text instead of a
        // quote.
        Assert.Contains("ERROR: Only have 19 leaf quotes, this is :leaf20!", Game.Drawn("Button"));
    }

    [Fact]
    public void TapOnAFruitPicksIt()
    {
        Game.Start();
        LeafFunctionality.spawnFruit();
        Game.Frames();
        GameObject fruit = Assert.Single(Game.Grown());

        Game.Tap(fruit.transform.position);

        Assert.DoesNotContain(fruit, Engine.objects);
        Assert.Contains("Gained the boost from: " + fruit.name, Game.log.ToString());
    }

    [Fact]
    public void TapOnTheTreeLogsItsTag()
    {
        Game.Start();
        GameObject tree = Game.Tagged("Player")[0];
        // The tap lands on the collider's offset centre rather than the tree's transform origin.
        Game.Tap(tree.transform.position + tree.GetComponent<BoxCollider2D>().offset);
        Assert.Contains("Hit: Player", Game.log.ToString());
    }

    [Fact]
    public void DragMovesTheCameraUnlessTheDiaryIsOpen()
    {
        Game.Start();
        Vector3 from = new Vector3(100, 100, 0), to = new Vector3(300, 400, 0);
        Vector3 grabbed = Camera.main.ScreenToWorldPoint(from);
        Input.Drag(from, to);
        Game.Frames();

        Vector3 under = Camera.main.ScreenToWorldPoint(to);
        // The world point under the finger stays put within 1e-4 on x and y, meaning the camera
        // follows the drag exactly.
        Assert.Equal((grabbed.x, grabbed.y), (under.x, under.y), (a, b) => Math.Abs(a.Item1 - b.Item1) < 1e-4 && Math.Abs(a.Item2 - b.Item2) < 1e-4);

        Vector3 moved = Camera.main.transform.position;
        Game.ui.DiaryButton();
        Input.Drag(to, from);
        Game.Frames();
        // With the diary open, the reverse drag leaves the camera where the first drag put it.
        Assert.Equal(moved, Camera.main.transform.position);
    }

    [Fact]
    public void ExitSavesWhatTheNextStartRestores()
    {
        Game.Start();
        Game.Enter((0, "120"));
        Game.Enter((3, "50"));
        string[] grown = Game.Grown().Select(o => o.name + " " + o.transform.position).ToArray();

        Game.Tap(Game.Control("Button", "Exit"));

        Assert.True(Application.quitRequested);
        using (BinaryReader reader = new BinaryReader(File.OpenRead(Game.infoFile)))
            Assert.Equal((1, 2, 8, 2, 16L), (reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32(), reader.BaseStream.Length));
        // Each of the two entries adds one line to the leaf file.
        Assert.Equal(2, File.ReadAllLines(Game.leafFile).Length);

        byte[] info = File.ReadAllBytes(Game.infoFile);
        string leaves = File.ReadAllText(Game.leafFile);
        // WriteSave writes zeroed counters, and the exited info bytes then overwrite them, so the
        // restart reads exactly what Exit saved.
        Game.Start(() => { Game.WriteSave(0, 0, 0, 0, leaves); File.WriteAllBytes(Game.infoFile, info); });

        Assert.Equal(new[] { "Level: 1", "Inputs: 2", "Level Requirement: 8" }, Game.Drawn("Label"));
        Assert.Equal(grown, Game.Grown().Select(o => o.name + " " + o.transform.position));
    }
}
