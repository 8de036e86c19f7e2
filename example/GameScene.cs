using UnityEngine;

/// <summary>
/// What the game's Unity scene and its prefabs would hold, built in code with blank placeholder
/// art: the camera, the scripts in the order that they must start, and the prefabs and sprites
/// handed to Resources so that they stay out of the scene.
/// </summary>
public static class GameScene
{
    // Each tree prefab, the position that playerFunctionality gives its level, and the leaf spawn
    // box (x from, x to, y from, y to) that changeLeafSpawnArea uses for that level.
    static readonly (string path, float x, float y, float fromX, float toX, float fromY, float toY)[] trees =
    {
        ("TreeGrowth/tree", 0.11f, -1.16f, -0.44f, 0.67f, -0.11f, 0.965f),
        ("TreeGrowth/treeLevels_0", 0.01f, -0.18f, -0.44f, 0.67f, -0.11f, 0.965f),
        ("TreeGrowth/treeLevels_1", 0.02f, -0.08f, -0.74f, 0.87f, -0.01f, 1.465f),
        ("TreeGrowth/treeLevels_2", -0.01f, 0.08f, -0.78f, 1.267f, -0.01f, 2.365f),
        ("TreeGrowth/treeLevels_3", 0.32f, 0.53f, -1.69f, 2.57f, 0.36f, 3.55f),
        ("TreeGrowth/treeLevels_4", -0.08f, 1.02f, -3.34f, 2.99f, 0.96f, 4.265f),
    };

    public static UIManagerScript Build()
    {
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 0, -10);
        Camera view = camera.AddComponent<Camera>();
        view.orthographic = true;
        view.orthographicSize = 5;
        camera.AddComponent<TouchCameraControl>();

        GameObject firstTree = null;
        foreach (var tree in trees)
        {
            // The collider covers the level's spawn box, with a little to spare at its edges.
            GameObject prefab = Prefab(tree.path.Split('/')[1], "Player", 0,
                new Vector2((tree.fromX + tree.toX) / 2 - tree.x, (tree.fromY + tree.toY) / 2 - tree.y),
                new Vector2(tree.toX - tree.fromX + 0.02f, tree.toY - tree.fromY + 0.02f));
            Resources.Add(tree.path, prefab);
            firstTree = firstTree ?? prefab;
        }

        GameObject leaf = Prefab("greenLeafBig3_11", "Untagged", 1, Vector2.zero, new Vector2(0.2f, 0.2f));
        leaf.AddComponent<leafClick>();
        Resources.Add("Leaf/greenLeafBig3_11", leaf);

        GameObject fruit = Prefab("fruit", "Untagged", 1, Vector2.zero, new Vector2(0.4f, 0.4f));
        fruit.AddComponent<fruitClick>();
        Resources.Add("Fruit/fruit", fruit);

        Sprite[] sheet = new Sprite[12];
        for (int i = 0; i < sheet.Length; i++)
        {
            sheet[i] = new Sprite { name = "orangeLeafBig_" + i };
        }
        Resources.Add("Leaf/orangeLeafBig", sheet);

        new GameObject("GameControl").AddComponent<GameControl>();
        UIManagerScript ui = new GameObject("UIManager").AddComponent<UIManagerScript>();
        ui.leaf = leaf;
        ui.fruit = fruit;
        new GameObject("PersistentLeaves").AddComponent<persistentLeafBehaviour>();
        GameObject player = new GameObject("Tree");
        player.AddComponent<playerFunctionality>().treeObject = firstTree;
        player.AddComponent<treeLevelBehavior>();
        player.AddComponent<treeHit>();
        return ui;
    }

    static GameObject Prefab(string name, string tag, int sortingOrder, Vector2 offset, Vector2 size)
    {
        GameObject prefab = new GameObject(name) { tag = tag };
        SpriteRenderer renderer = prefab.AddComponent<SpriteRenderer>();
        renderer.sprite = new Sprite { name = name };
        renderer.sortingOrder = sortingOrder;
        BoxCollider2D collider = prefab.AddComponent<BoxCollider2D>();
        collider.offset = offset;
        collider.size = size;
        return prefab;
    }

    /// <summary>A pixel counted from the top-left, as GUI rects are, in Unity's screen pixels.</summary>
    public static Vector3 ScreenPoint(float x, float y) => new Vector3(x, Screen.height - y, 0);
}
